using Xunit;

/// <summary>The keyed list and the timers that every job rests on.</summary>
[Collection("Game in process")]
public class RuleTests
{
    [Fact]
    public void HashMapKeepsEachKeyOnItsValueAfterRemovals()
    {
        var map = new HashMap();
        map.addValue("x");
        map.addValue("y");
        map.addValueByKey("a", "A");
        map.addValueByKey("b", "B");
        map.removeValueByKey("b");
        Assert.Equal("A", map.getValueByKey("a"));
        map.removeValue("x");
        Assert.Equal("A", map.getValueByKey("a"));
    }

    // TimerUtl's timers are shared with the game, hence the collection.
    [Fact]
    public void ATimerThatEndsDoesNotHoldBackTheNextOne()
    {
        var timers = new TimerUtl();
        int first = 0, second = 0;
        timers.regist(0.02f, 1, v => first++);
        timers.regist(0.04f, 1, v => second++);
        timers.fixedTimer();
        timers.fixedTimer();
        Assert.Equal(1, first);
        Assert.Equal(1, second);
    }
}
