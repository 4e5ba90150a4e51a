/*
 * Tests the menu, load, win and loose scenes. Menu items are driven by sending OnMouseOver,
 * OnMouseExit and OnMouseDown straight to their objects, and GUI buttons through
 * Engine.ClickButton; a level change shows only after the next Engine.Frame. Positions and scales
 * are compared with the exact values the items take.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The menu, the instructions and the win and lose screens.</summary>
public class MenuTests
{
	[Fact]
	public void StartItemGrowsOnHoverAndItsClickLoadsTheInstructions()
	{
		Jogo.Carrega("menu");
		GameObject start = Jogo.Acha("Start");
		// Hovering moves the item and enlarges it; leaving puts it back at a smaller size and
		// place.
		start.SendMessage("OnMouseOver");
		Assert.Equal(new Vector3(-8.671873f, -26.30577f, 32.5599f), start.transform.position);
		Assert.Equal(Vector3.one * 0.8706301f, start.transform.localScale);
		start.SendMessage("OnMouseExit");
		Assert.Equal(new Vector3(-8.166042f, -26.30577f, 32.5599f), start.transform.position);
		Assert.Equal(Vector3.one * 0.6194171f, start.transform.localScale);
		// The click's level load is seen only after a frame.
		start.SendMessage("OnMouseDown");
		Engine.Frame();
		Assert.Equal("load", Application.loadedLevelName);
	}

	[Fact]
	public void CreditsFlyTheCameraToTheRollAndEscapeBringsItBack()
	{
		Jogo.Carrega("menu");
		GameObject credits = Jogo.Acha("Credits");
		credits.SendMessage("OnMouseOver");
		Assert.Equal(new Vector3(-8.166438f, -27.08643f, 32.51117f), credits.transform.position);
		credits.SendMessage("OnMouseExit");
		Assert.Equal(new Vector3(-7.73903f, -27.08643f, 32.51117f), credits.transform.position);
		Transform camera = Jogo.Acha("MainCamera").transform;
		Transform roll = Jogo.Acha("CreditsRoll").transform;
		credits.SendMessage("OnMouseDown");
		// The camera flies forward in z: about 6 units past its start of 27.82035 after one
		// second, then at 54 after five, level and with white ambient light.
		Engine.Run(1f);
		Assert.Equal(27.82035f + 6f, camera.position.z, 2);
		Engine.Run(4f);
		Assert.Equal(54f, camera.position.z);
		Assert.Equal(Vector3.zero, camera.rotation.eulerAngles);
		Assert.Equal(new Color(1f, 1f, 1f), RenderSettings.ambientLight);
		float inicio = roll.position.y;
		Engine.Run(2f);
		// The roll then rises about a unit a second.
		Assert.Equal(inicio + 2f, roll.position.y, 1);
		// Escape restores the black light and the camera's 20-degree pitch and puts the roll back
		// at once; the camera is back at its start z within six seconds.
		Jogo.Segura(0.02f, KeyCode.Escape);
		Assert.Equal(new Color(0f, 0f, 0f), RenderSettings.ambientLight);
		Assert.Equal(new Vector3(20f, 0f, 0f), camera.rotation.eulerAngles);
		Assert.Equal(new Vector3(-5.820547f, -32.67897f, 61.33261f), roll.position);
		Engine.Run(6f);
		Assert.Equal(27.82035f, camera.position.z);
		// The roll stays where Escape put it.
		Assert.Equal(new Vector3(-5.820547f, -32.67897f, 61.33261f), roll.position);
	}

	[Fact]
	public void QuitItemGrowsOnHoverAndItsClickEndsTheGame()
	{
		Jogo.Carrega("menu");
		GameObject quit = Jogo.Acha("Quit");
		quit.SendMessage("OnMouseOver");
		Assert.Equal(new Vector3(-8.238089f, -29.09407f, 33.66559f), quit.transform.position);
		Assert.Equal(Vector3.one * 1.39f, quit.transform.localScale);
		quit.SendMessage("OnMouseExit");
		Assert.Equal(new Vector3(-7.940749f, -29.11656f, 33.64942f), quit.transform.position);
		Assert.Equal(Vector3.one, quit.transform.localScale);
		quit.SendMessage("OnMouseDown");
		// The quit click sets Engine.Quit straight away, without a frame.
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void InstructionsShowEveryRowInTheBoxAndStartLoadsTheMaze()
	{
		Jogo.Carrega("load");
		LoadScene instrucoes = (LoadScene)Jogo.Acha("Instructions").GetComponent(typeof(LoadScene));
		Texture2D fundo = instrucoes.texture;
		Engine.Frame();
		// A frame must not replace the background texture.
		Assert.Same(fundo, instrucoes.texture);
		Rect caixa = Engine.Texts.Single(t => t.Text == "Instructions:").Rect;
		var linhas = Engine.Texts.Where(t => t.Text != "Instructions:" && t.Text != "Start!").ToList();
		Assert.Equal(12, linhas.Count);
		Assert.Equal("W,A,S,D ....... Walk", linhas[0].Text);
		Assert.Equal("2-Run back to the starting point.", linhas[11].Text);
		// All 12 rows, the first and last checked by text, must lie inside the "Instructions:"
		// box, with Start! below it.
		Assert.All(linhas, l => Assert.True(l.Rect.x >= caixa.x && l.Rect.y >= caixa.y
			&& l.Rect.x + l.Rect.width <= caixa.x + caixa.width && l.Rect.y + l.Rect.height <= caixa.y + caixa.height));
		Rect botao = Engine.Texts.Single(t => t.Text == "Start!").Rect;
		Assert.True(botao.y > caixa.y + caixa.height);
		Engine.ClickButton("Start!");
		Engine.Frame();
		Assert.Equal("labirinto", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("win")]
	[InlineData("loose")]
	public void EndScreenShowsTheCursorRestartsAndQuits(string cena)
	{
		// The cursor is hidden first so the assertion shows that loading the end scene turns it
		// on.
		Screen.showCursor = false;
		Jogo.Carrega(cena);
		Assert.True(Screen.showCursor);
		Engine.ClickButton("Restart Game");
		Engine.Frame();
		Assert.Equal("labirinto", Application.loadedLevelName);
		// Loaded again, since Restart Game left the end scene.
		Jogo.Carrega(cena);
		Engine.ClickButton("Quit");
		Engine.Frame();
		Assert.True(Engine.Quit);
	}
}
