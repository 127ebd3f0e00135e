/*
 * Checks that NoticeMgr.instance honours changes made during dispatch: a listener removed
 * mid-dispatch hears nothing, one added hears only later notices, and nested notices arrive at
 * once.
 */
using System.Collections.Generic;
using Xunit;

/// <summary>
/// Tests in one collection run one at a time, which matters because they share NoticeMgr.instance.
/// </summary>
[Collection("Game in process")]
public class NoticeTests
{
    class Listener : INotice
    {
        public List<string> heard = new List<string>();
        public System.Action onNotice;
        public string[] hasListener() => new[] { "TEST_A" };
        public void callListener(string noticeName, object[] args = null)
        {
            // Recording the name with the first argument lets the assertions tell the outer and
            // nested notices apart.
            heard.Add(noticeName + ":" + args[0]);
            onNotice?.Invoke();
        }
    }

    [Fact]
    public void NoticeReachesEveryListenerAlsoWhileOneIsUnderWay()
    {
        var first = new Listener();
        var second = new Listener();
        var late = new Listener();
        NoticeMgr.instance.registListener(first, first.hasListener());
        NoticeMgr.instance.registListener(second, second.hasListener());
        // The first listener removes the second and registers a late one mid-dispatch, then sends
        // a nested notice.
        first.onNotice = () =>
        {
            // Clearing the hook first keeps the nested notice from firing it again without end.
            first.onNotice = null;
            NoticeMgr.instance.removeListener(second, second.hasListener());
            NoticeMgr.instance.registListener(late, late.hasListener());
            NoticeMgr.instance.callListener("TEST_A", new object[] { 2 });
        };
        NoticeMgr.instance.callListener("TEST_A", new object[] { 1 });
        // No listener declares this name, so the assertions also show it reached nobody.
        NoticeMgr.instance.callListener("TEST_UNHEARD", new object[] { 3 });

        Assert.Equal(new[] { "TEST_A:1", "TEST_A:2" }, first.heard);
        Assert.Empty(second.heard);
        Assert.Equal(new[] { "TEST_A:2" }, late.heard);
        // Unregistering keeps these listeners out of later tests on the shared instance.
        NoticeMgr.instance.removeListener(first, first.hasListener());
        NoticeMgr.instance.removeListener(late, late.hasListener());
    }
}
