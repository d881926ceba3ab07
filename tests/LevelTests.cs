using UnityEngine;
using Xunit;

public class LevelTests
{
	static void Click()
	{
		Input.SetMouseButton(0, true);
		Play.Seconds(0.04f);
		Input.SetMouseButton(0, false);
		Engine.RunFrame();
	}

	[Fact]
	public void TheMainMenuAsksForTheIntroWhoseTextsShowClickByClickThenAskForTheLevel()
	{
		Engine.Clear();
		new GameObject("Button").AddComponent<ScMainMenuButton>().Intro();
		Assert.Equal("intro", Application.requestedLevel);

		Engine.Clear();
		ScMenuText menu = new GameObject("Menu").AddComponent<ScMenuText>();
		GameObject[] texts = { menu.text1 = new GameObject("1"), menu.text2 = new GameObject("2"), menu.text3 = new GameObject("3") };
		for (int shown = 0; shown < 3; shown++)
		{
			if (shown == 0)
				Engine.RunFrame();
			else
				Click();
			for (int i = 0; i < 3; i++)
				Assert.Equal(i == shown, texts[i].activeSelf);
		}
		Assert.Null(Application.requestedLevel);
		Click();
		Assert.Equal("exp", Application.requestedLevel);
	}

	[Fact]
	public void TheWinTriggerAsksForWinAndPForTheLoadedLevel()
	{
		Level l = Play.Start(Play.Quiet);
		Application.loadedLevel = 2;
		Input.SetKey(KeyCode.P, true);
		Engine.RunFrame();
		Assert.Equal("2", Application.requestedLevel);
		Input.SetKey(KeyCode.P, false);
		Play.Put(l.player, 0, 60);
		Engine.RunFrame();
		Assert.Equal("win", Application.requestedLevel);
	}

	static void AsksForTheMenuAfter<T>(float seconds) where T : Component, new()
	{
		Engine.Clear();
		new GameObject(typeof(T).Name).AddComponent<T>();
		Play.Seconds(seconds - 0.1f);
		Assert.Null(Application.requestedLevel);
		Play.Seconds(0.2f);
		Assert.Equal("menu", Application.requestedLevel);
	}

	[Fact]
	public void TheWinScreenAsksForTheMenuAfterTenSecondsAndTheGameOverScreenAfterFour()
	{
		AsksForTheMenuAfter<ScWinScene>(10);
		AsksForTheMenuAfter<ScGameOver>(4);
	}
}
