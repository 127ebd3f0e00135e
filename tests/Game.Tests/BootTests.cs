using System.IO;
using Xunit;

public class BootTests
{
    [Fact]
    public void BootLoadsDictionaryAndLanguageAndOpensLoading()
    {
        string save = PlayerRun.NewSave();
        string shown = PlayerRun.Play(save, "show");
        // The office line comes from language.xml; the Loading window opened through OPEN_SCENE.
        Assert.Contains("createPanel (CreatePanel)", shown);
        Assert.Contains("txtOffice (GTextField) \"Civil Official\"", shown);
        Assert.DoesNotContain("exception:", shown);
        shown = PlayerRun.Play(save, PlayerRun.NewGame[0], PlayerRun.NewGame[1], PlayerRun.NewGame[2], "show");
        // TopPanel's office name is the dictionary's office row for type 1, level 1.
        Assert.Contains("txtOffice (GTextField) \"Clerk\"", shown);
        Assert.True(File.Exists(Path.Combine(save, "BuildData.txt")));
    }
}
