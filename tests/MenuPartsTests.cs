// Parts used on the menu: languages, debug displays, fades and sounds.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuPartsTests
{
	[Fact]
	public void ObserversFollowTheLanguage()
	{
		World.Start();
		Assert.Equal("Bike Racing", World.Label("Ttl_1"));
		// Going by the asserted texts, language 1 gives the Spanish strings and flag sprite, and
		// language 2 below gives the French ones.
		World.Call("LanguageHandler.ChangeLanguage 1");
		Assert.Equal("Carreras de Motos", World.Label("Ttl_1"));
		Assert.Equal("Garaje", World.Label("Garage_Sign"));
		Assert.Equal("Flag_ES", World.Obj("LanguageFlag").GetComponent<SpriteRenderer>().sprite.name);
		// A hidden observer catches up when shown again, and the choice lasts across scenes.
		World.Obj("Title").SetActive(false);
		World.Call("LanguageHandler.ChangeLanguage 2");
		World.Obj("Title").SetActive(true);
		Assert.Equal("Courses de Motos", World.Label("Ttl_1"));
		// Reloading the menu and running one second lets the new scene start before its labels are
		// read.
		EngineHost.LoadScene("Menu_MR");
		EngineHost.Run(1f);
		Assert.Equal("Courses de Motos", World.Label("Ttl_1"));
		Assert.Equal("Jouer", World.Label("Play_Caption"));
	}

	[Fact]
	public void FpsDisplaysShowTheFrameRate()
	{
		World.Start();
		EngineHost.Run(1f);
		// One simulated second is expected to hold 50 frames, 20.0 ms each, shown both in the
		// immediate-mode label and on the HUD text.
		Assert.Contains("20.0 ms (50 fps)", EngineHost.GUILabels);
		Assert.Equal("50.00 FPS", World.Label("HUDFPS"));
		Assert.Equal(Color.green, World.Obj("HUDFPS").GetComponent<GUIText>().material.color);
	}

	[Fact]
	public void SampleInfoShowsItsLabelsAndOpensItsLink()
	{
		World.Start();
		Assert.Contains(EngineHost.GUILabels, l => l.StartsWith("iTween works with C#"));
		World.Do("click http://itween.pixelplacement.com");
		Assert.Equal(new[] { "http://itween.pixelplacement.com" }, EngineHost.OpenedURLs);
	}

	// The pickup value is the bike's, so it is entered where the bike rides.
	[Fact]
	public void PickupValueTypedByTheUserReachesTheBike()
	{
		World.Start("City_Day");
		// The typed command is expected to reply with an empty string before the entered value is
		// applied.
		Assert.Equal("", World.Do("type PickupInput 3.5"));
		World.Call("InputFromUser.EnterInput");
		Assert.Equal(3.5f, BikeManager.myScript.mf_pickupValue);
	}

	[Fact]
	public void PickupInputStartsWithItsPrompt()
	{
		World.Start();
		Assert.Equal("Enter pickup Value...", World.Find<InputFromUser>().mainInputField.text);
	}

	[Fact]
	public void AlphaFadesRunOverTheirTime()
	{
		World.Start();
		EngineHost.Run(1f);
		Image bg = World.Obj("Menu_BG").GetComponent<Image>();
		Assert.Equal(1f, bg.color.a);
		World.Call("MenuManager.BtnAct_Play");
		// About halfway through a fade of roughly half a second, the background alpha sits near
		// 0.5; 0.3 s later it has reached 0.
		EngineHost.Run(0.24f);
		Assert.InRange(bg.color.a, 0.4f, 0.6f);
		EngineHost.Run(0.3f);
		Assert.Equal(0f, bg.color.a);
		EngineHost.Run(1.5f);
		// After the change of screen the BikeLock image has faded to an alpha of 0.55, compared to
		// three decimal places.
		Assert.Equal(0.55f, World.Obj("BikeLock").GetComponent<Image>().color.a, 3);
	}

	[Fact]
	public void FillFadesRevealTheTitle()
	{
		World.Start();
		Image ttl2 = World.Obj("Ttl_2").GetComponent<Image>();
		// The title fill starts near empty and is full after 0.6 s.
		Assert.InRange(ttl2.fillAmount, 0f, 0.1f);
		EngineHost.Run(0.6f);
		Assert.Equal(1f, ttl2.fillAmount);
	}

	[Fact]
	public void MenuMusicPlaysAndFadesTo08()
	{
		World.Start();
		AudioSource music = SoundsManager.myScript.Sound_Menu.GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		// The menu music reaches a volume of 0.8 within 1.1 s, while the in-game background sound
		// stays silent.
		EngineHost.Run(1.1f);
		Assert.Equal(0.8f, music.volume, 3);
		Assert.False(SoundsManager.myScript.Sound_PlayBg.GetComponent<AudioSource>().isPlaying);
	}
}
