// The rules and branches that the jobs rest on.
using FenveFen;
using UnityEngine;
using UnityEngine.UI;
using Сircus;
using Xunit;
using static JobTests;

/// <summary>
/// Checks the edges the jobs rest on: Back ignored in the dress-up and juggling, a fall resetting
/// the turn, a language left out of the voice list, and a duplicate ad listener. The helpers are
/// imported from JobTests.
/// </summary>
public class RuleTests
{
    public RuleTests()
    {
        Scene.Build();
    }

    [Fact]
    public void DressUpIgnoresBackDuringIntroAndPhoto()
    {
        // Back in the first second of the dress-up is ignored, so the act stays Game5.
        Do("click Play", "click Enter", "click Dressup", "click Back", "wait 1");
        Assert.Equal(C_Enums.me_typeLocation.Game5, Location);
        Do("wait 4", "click Pirate", "click Photo", "click Back", "wait 1");
        Assert.True(Find("Dressing").activeSelf);
        // Back during the photo was ignored as well, and six seconds later Back returns to
        // picking.
        Do("wait 6", "click Back", "wait 0.5");
        Assert.True(Find("Pick").activeSelf);
    }

    [Fact]
    public void JugglingFallResetsTheTurnAndIgnoresBack()
    {
        Do("click Play", "click Enter", "click Juggling", "click Back", "wait 1");
        Assert.Equal(C_Enums.me_typeLocation.Game4, Location);
        // Polls every 0.02 seconds, at most 1500 times or 30 seconds, until the elephant falls.
        for (int i = 0; i < 1500 && !Bool("Elephant", "lose"); i++) Do("wait 0.02");
        Assert.True(Bool("Elephant", "lose") && Said("Elephant: catch on"));
        // A fall puts the turn back at ball 1 and hides the caught blue ball.
        Assert.Equal(1, C_Game4.instance.m_NextBall);
        Assert.False(Find("Caught blue ball").activeSelf);
        Do("click Back", "wait 1");
        Assert.Equal(C_Enums.me_typeLocation.Game4, Location);
        Do("wait 4", "click Back", "wait 0.5");
        Assert.Equal(C_Enums.me_typeLocation.Game2, Location);
    }

    [Fact]
    public void LanguageWithoutPickerGivesNoVoiceButIsStored()
    {
        C_Sound.instance.ml_lang.RemoveAll(lang => lang.m_lang == Languages.Language.Russian);
        Assert.Null(C_Sound.instance.f_ChangeLang(Languages.Language.Russian));
        Assert.Equal(Languages.Language.Russian, Languages.GetLanguage());
        Assert.Equal("English", Find("Lang").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void SecondAdListenerRemovesItselfSoEventsAreHandledOnce()
    {
        var copy = new GameObject("Second ads listener");
        // The object is switched off before the listener is added and on afterwards, so the
        // listener comes alive only through SetActive turning it on.
        copy.SetActive(false);
        copy.AddComponent<AdEventsListener>();
        copy.SetActive(true);
        // The 0.02 second wait lets the copy remove itself before the event arrives, which is then
        // logged once.
        Do("wait 0.02", "ad North native true");
        Assert.Null(Find("Second ads listener"));
        Assert.Single(Engine.lines, line => line.Contains("ad event: "));
    }
}
