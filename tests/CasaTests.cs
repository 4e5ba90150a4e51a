using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>The hole, the house below the maze and its dweller, the secret portal and Limbo.</summary>
public class CasaTests
{
	private static Vector3 Buraco
	{
		// Looked up again on each read, so it follows the hole clone of the level loaded last.
		get { return Jogo.Acha("Buraco(Clone)").transform.position; }
	}

	private static void EntraNoBuraco()
	{
		// Puts the player over the hole at height 1.5, and one frame lets the hole react.
		Jogo.Jogador.position = new Vector3(Buraco.x, 1.5f, Buraco.z);
		Engine.Frame();
	}

	[Fact]
	public void HoleDropsThePlayerOntoOneNewHouseBelow()
	{
		// Drives the level named labirinto through Jogo and the stub Engine, frame by frame, and
		// checks what lies under the hole in the maze. Entering the hole drops the player onto a
		// single House clone below, and the secret portal there lifts the player back, hides the
		// house and lets the hole make a new one. A touch at one spot leads to the loose level two
		// seconds later, and the dweller's animation clips and music tracks follow its state
		// rules. Each test loads the level first, then reads and sets static fields of
		// HouseActions, Buraco and PlayerConfigs directly.
		Jogo.Carrega("labirinto", 31);
		PlayerConfigs.ringCollected = true;
		// With the ring collected and Alpha3 held, entering leaves the player at y 1.5 and makes
		// no house; only after Alpha1 does the next entry drop it.
		Jogo.Segura(0.02f, KeyCode.Alpha3);
		EntraNoBuraco();
		Assert.Equal(1.5f, Jogo.Jogador.position.y);
		Assert.Null(Jogo.Acha("House(Clone)"));
		Jogo.Segura(0.02f, KeyCode.Alpha1);
		// Stepping 3 units away for a frame ends the overlap, so the next entry counts as a new
		// touch; the stub reports only overlaps that began since the last frame.
		Jogo.Jogador.position += new Vector3(0f, 0f, 3f);
		Engine.Frame();
		EntraNoBuraco();
		Assert.Equal(0.5f, Jogo.Jogador.position.y, 1);
		// The house stands 4 units to -x and 7 to +z of the hole, and after six seconds the player
		// rests 1 unit above the house's height, at the hole's x and z.
		Assert.Equal(new Vector3(Buraco.x - 4f, -99.72958f, Buraco.z + 7f), Jogo.Acha("House(Clone)").transform.position);
		Engine.Run(6f);
		Assert.Equal(new Vector3(Buraco.x, -98.72958f, Buraco.z), Jogo.Jogador.position);
		// Two more entries, half a second apart, must leave the count of houses at one.
		for (int vez = 0; vez < 2; vez++)
		{
			EntraNoBuraco();
			Engine.Run(0.5f);
		}
		Assert.Equal(1, Jogo.Conta("House(Clone)"));
	}

	[Fact]
	public void SecretPortalTakesThePlayerUpAndTheHoleMakesANewHouse()
	{
		Jogo.Carrega("labirinto", 31);
		EntraNoBuraco();
		Engine.Run(6f);
		GameObject casa = Jogo.Acha("House(Clone)");
		Jogo.Segura(0.6f, KeyCode.A);
		// At most 80 steps of W, stopping on the frame the house goes inactive.
		for (int passo = 0; passo < 80 && casa.activeSelf; passo++)
		{
			Jogo.Segura(0.02f, KeyCode.W);
			Engine.Frame();
		}
		Assert.Equal(2.335058f, Jogo.Jogador.position.x);
		Assert.Equal(1.865702f, Jogo.Jogador.position.y, 1);
		Assert.Equal(1.689157f, Jogo.Jogador.position.z);
		Assert.True(Jogo.Jogador.audio.isPlaying);
		Assert.False(casa.activeSelf);
		// With casaCriada false, the next entry makes a House clone other than the hidden one.
		Assert.False(global::Buraco.casaCriada);
		EntraNoBuraco();
		Assert.NotSame(casa, Jogo.Acha("House(Clone)"));
	}

	[Fact]
	public void LimboLosesTwoSecondsAfterTheTouch()
	{
		Jogo.Carrega("labirinto");
		Jogo.Jogador.position = new Vector3(55f, 1.5f, 25f);
		Engine.Run(6.4f);
		// After 6.4 seconds the player has fallen below -190, yet the level is unchanged until two
		// seconds more have passed.
		Assert.True(Jogo.Jogador.position.y < -190f);
		Assert.Equal("labirinto", Application.loadedLevelName);
		Engine.Run(2f);
		Assert.Equal("loose", Application.loadedLevelName);
	}

	[Fact]
	public void DwellerGoesFromBedToSofaToStereoAndDances()
	{
		Jogo.Carrega("labirinto", 31);
		EntraNoBuraco();
		Transform casa = Jogo.Acha("House(Clone)").transform;
		AudioSource[] musicas = casa.Find("Musica").GetComponents(typeof(AudioSource)).Cast<AudioSource>().ToArray();
		List<(string Clip, float Hora)> clipes = new List<(string, float)>();
		List<(int Faixa, float Hora)> faixas = new List<(int, float)>();
		// Each clip lasts 50 frames, one second, so 6000 frames span 120 seconds.
		for (int quadro = 0; quadro < 6000; quadro++)
		{
			Engine.Frame();
			string clip = casa.animation.Clip;
			// A clip is recorded when it is the first, differs from the last one recorded, or
			// comes at least a second after it, so each play of a repeated clip such as Dance
			// counts once.
			if (clip != null && (clipes.Count == 0 || Time.time - clipes[clipes.Count - 1].Hora >= 1f || clip != clipes[clipes.Count - 1].Clip))
			{
				clipes.Add((clip, Time.time));
			}
			// The index of the first Musica source playing, or -1 when none is; only changes are
			// recorded.
			int faixa = System.Array.FindIndex(musicas, m => m.isPlaying);
			if (faixas.Count == 0 ? faixa >= 0 : faixas[faixas.Count - 1].Faixa != faixa)
			{
				faixas.Add((faixa, Time.time));
			}
		}
		Assert.Equal("CamaSofa", clipes[0].Clip);
		Assert.Contains(clipes, c => c.Clip == "Dance");
		for (int i = 1; i < clipes.Count; i++)
		{
			(string antes, float inicio) = clipes[i - 1];
			(string clip, float hora) = clipes[i];
			float espera = hora - inicio;
			if (antes == "CamaSofa" || antes == "SomSofa")
			{
				Assert.Equal("SofaCama", clip);
				// From the start of one clip to the start of the next takes 10 to 19.03 seconds.
				Assert.InRange(espera, 10f, 19.03f);
			}
			else if (antes == "SofaCama" || antes == "SomCama")
			{
				Assert.Contains(clip, new[] { "CamaSofa", "CamaSom" });
				Assert.InRange(espera, 10f, 19.03f);
			}
			else if (antes == "CamaSom")
			{
				Assert.Equal("LigaSom", clip);
			}
			else if (antes == "LigaSom" && clipes[i - 2].Clip == "CamaSom")
			{
				// Counts the Dance plays in a row after this LigaSom; there must be 5 to 19 of
				// them.
				int dancas = clipes.Skip(i).TakeWhile(c => c.Clip == "Dance").Count();
				Assert.InRange(dancas, 5, 19);
				if (i + dancas < clipes.Count)
				{
					Assert.Equal("LigaSom", clipes[i + dancas].Clip);
				}
				// The track starts one second into the first LigaSom and stops one second into the second.
				(int faixa, float liga) = faixas.First(f => f.Hora > inicio);
				Assert.Equal(inicio + 1f, liga, 2);
				if (i + dancas < clipes.Count)
				{
					(int parada, float desliga) = faixas.First(f => f.Hora > liga);
					Assert.Equal(-1, parada);
					Assert.Equal(clipes[i + dancas].Hora + 1f, desliga, 2);
				}
			}
		}
	}

	[Fact]
	public void DwellerStateFollowsEachClipAndChoice()
	{
		Jogo.Carrega("labirinto", 31);
		EntraNoBuraco();
		HouseActions morador = (HouseActions)Jogo.Acha("House(Clone)").GetComponent(typeof(HouseActions));
		// Each pair is a state and the one it must reach after one Update with no clip playing.
		foreach ((int de, int para) in new[] { (1, 3), (2, 10), (3, 4), (5, 9), (6, 10), (7, 9), (8, 9) })
		{
			morador.animation.Stop();
			HouseActions.estado = de;
			morador.Update();
			Assert.Equal(para, HouseActions.estado);
		}
		// With dancing and vezesDance both 5, state 4 goes to 11, and the next Update picks 5 or 6
		// by action.
		HouseActions.dancing = 5;
		HouseActions.vezesDance = 5;
		morador.animation.Stop();
		HouseActions.estado = 4;
		morador.Update();
		Assert.Equal(11, HouseActions.estado);
		morador.animation.Stop();
		morador.Update();
		Assert.Equal(HouseActions.action == 0 ? 5 : 6, HouseActions.estado);
		morador.animation.Stop();
		HouseActions.estado = 9;
		morador.changeAction();
		Assert.Equal(HouseActions.action == 0 ? 2 : 1, HouseActions.estado);
		HouseActions.estado = 10;
		morador.changeAction();
		Assert.Equal(HouseActions.action == 0 ? 7 : 8, HouseActions.estado);
		// A choice due while a clip still plays waits for the clip to end.
		Engine.Frame();
		morador.animation.Play("SofaCama");
		HouseActions.estado = 9;
		// Run on its own thread so a call that waited on a playing clip could not hang the test;
		// it must return within two seconds and leave the state at 9.
		Thread escolha = new Thread(morador.changeAction) { IsBackground = true };
		escolha.Start();
		Assert.True(escolha.Join(2000));
		Assert.Equal(9, HouseActions.estado);
		// One second of frames lets the clip end, and the state then turns 1 or 2.
		Engine.Run(1f);
		Assert.Contains(HouseActions.estado, new[] { 1, 2 });
	}
}
