/*
 * Tests the Minotaur in the "labirinto" scene through the static fields of MinotauroMoves, such as
 * caindo, andando, alerta, berserk, hp, direction and timer, and through its sons list of audio
 * sources, read by index. Many tests set those statics, or move the Minotaur or the player onto a
 * chosen spot, and then run a frame or a few seconds to see the reaction. Cai is the shared setup
 * that lets the drop and landing pass before a test goes on.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Array = UnityScript.Lang.Array;

/// <summary>The Minotaur: its drop, its walk, its sight, the player's death, the fight and the ghost.</summary>
public class MinotauroTests
{
	private static Transform Minotauro
	{
		get { return Jogo.Acha("Minotauro").transform; }
	}

	private static MinotauroMoves Monstro
	{
		get { return (MinotauroMoves)Minotauro.GetComponent(typeof(MinotauroMoves)); }
	}

	private static AudioSource Som(int indice)
	{
		// Each index into sons is used as the tests pair it with an event.
		return (AudioSource)MinotauroMoves.sons[indice];
	}

	/// <summary>The player waits in the chest's cell while the Minotaur drops in and stands up to walk.</summary>
	private static void Cai()
	{
		// 18.6 s is just past the moment the Minotaur stands on the floor: 15 s before the drop
		// plus 0.5, 1.5 and 1.5 s of fall and landing, as the drop test times them.
		Jogo.Jogador.position = Jogo.Acha("Chest(Clone)").transform.position + new Vector3(0f, 1f, 0f);
		Engine.Run(18.6f);
	}

	[Fact]
	public void DropsInAfterFifteenSecondsLandsOnceAndStartsWalking()
	{
		Jogo.Carrega("labirinto");
		Jogo.Jogador.position = Jogo.Acha("Chest(Clone)").transform.position + new Vector3(0f, 1f, 0f);
		Engine.Run(14.98f);
		// Until 15 s it waits off the grid at (-50, -50).
		Assert.Equal(new Vector3(-50f, 0.4651f, -50f), Minotauro.position);
		Engine.Run(0.02f);
		// It appears 30 units over the root cell's centre and has fallen 10 units half a second
		// later.
		Assert.Equal(new Vector3(2.5f, 30f, 2.5f), Minotauro.position);
		Assert.Equal("Cai", Minotauro.animation.Clip);
		Engine.Run(0.5f);
		Assert.Equal(20f, Minotauro.position.y, 3);
		Engine.Run(1.5f);
		Assert.Equal("Aterrisa", Minotauro.animation.Clip);
		// Landing makes one dust cloud and plays sound 6; no second cloud is made as it settles.
		Assert.Equal(1, Jogo.Conta("Poeira(Clone)"));
		Assert.True(Som(6).isPlaying);
		Engine.Run(1.5f);
		Assert.Equal(0.4651f, Minotauro.position.y);
		Assert.False(MinotauroMoves.caindo);
		Assert.Equal(1, Jogo.Conta("Poeira(Clone)"));
		Engine.Run(3f);
		// Three seconds after landing, its timer reads 3, the walking sound plays and it has left
		// the root cell's centre.
		Assert.Equal(3, MinotauroMoves.timer);
		Assert.True(Som(0).isPlaying);
		Assert.NotEqual(new Vector3(2.5f, 0.4651f, 2.5f), Minotauro.position);
	}

	[Fact]
	public void WalksOneTreeLinkAStepAndStopsOnCellCentres()
	{
		Jogo.Carrega("labirinto");
		Cai();
		List<(int, int)> celulas = new List<(int, int)> { (0, 0) };
		for (int quadro = 0; quadro < 1500; quadro++)
		{
			Engine.Frame();
			// A stop is any frame where it is not walking and is away from the last recorded
			// start; setting start to the stop marks it as handled.
			if (!MinotauroMoves.andando && Minotauro.position != MinotauroMoves.start)
			{
				Vector3 p = Minotauro.position;
				Assert.Equal(Jogo.Centro(((int)(p.x / 5f), (int)(p.z / 5f)), 0.4651f), p);
				celulas.Add(((int)(p.x / 5f), (int)(p.z / 5f)));
				MinotauroMoves.start = p;
			}
		}
		// At least five cells in 1500 frames, each pair of neighbours joined by a link between a
		// non-root vertex and its parent.
		Assert.True(celulas.Count >= 5);
		for (int i = 1; i < celulas.Count; i++)
		{
			Assert.Contains(Enumerable.Range(1, 99), v => new[] { (Jogo.Celula(v), Jogo.Celula(Jogo.Campo(v, 1))) }.Any(l => l == (celulas[i - 1], celulas[i]) || l == (celulas[i], celulas[i - 1])));
		}
	}

	[Fact]
	public void TempoRaisesTheChanceAtEachLongerStep()
	{
		Jogo.Carrega("labirinto");
		List<(int, int)> passos = new List<(int, int)>();
		for (int segundo = 1; segundo <= 600; segundo++)
		{
			// Called once per simulated second: chanceEncontrar is 4 after the first call and
			// steps up at calls 15, 37, 92, 230 and 575, and tempoDificil ends at 1437.
			Monstro.Tempo();
			if (passos.Count == 0 || passos[passos.Count - 1].Item2 != MinotauroMoves.chanceEncontrar)
			{
				passos.Add((segundo, MinotauroMoves.chanceEncontrar));
			}
		}
		Assert.Equal(new List<(int, int)> { (1, 4), (15, 5), (37, 6), (92, 7), (230, 8), (575, 9) }, passos);
		Assert.Equal(1437, MinotauroMoves.tempoDificil);
	}

	[Fact]
	public void FollowsThePlayersPathAndStandsAtItsLastCell()
	{
		Jogo.Carrega("labirinto");
		// A path (0,0),(1,0),(1,1),(0,1),(0,2); from each cell the direction must point to the
		// next cell on it.
		PlayerMoves.percurso = new Array(new int[] { 0, 0 }, new int[] { 1, 0 }, new int[] { 1, 1 }, new int[] { 0, 1 }, new int[] { 0, 2 });
		// +x gives 2, +z gives 3 and -x gives 0; the last cell has no next, giving -1.
		int[] esperado = { 2, 3, 0, 3, -1 };
		for (int i = 0; i < esperado.Length; i++)
		{
			int[] celula = (int[])PlayerMoves.percurso[i];
			Minotauro.position = new Vector3(celula[0] * 5f + 2.5f, 0.4651f, celula[1] * 5f + 2.5f);
			Monstro.EncontraDirecaoPlayer();
			Assert.Equal(esperado[i], MinotauroMoves.direction);
		}
	}

	[Fact]
	public void SeesThePlayerAttacksNearByAndForgetsOnlyWhenNotBerserk()
	{
		Jogo.Carrega("labirinto");
		Minotauro.position = new Vector3(2.5f, 0.4651f, 2.5f);
		// The player 2 units east in the same cell alerts it, with sound 1 and an attack within
		// 0.04 s.
		Jogo.Jogador.position = new Vector3(4.5f, 1.5f, 2.5f);
		Engine.Frame();
		Assert.True(MinotauroMoves.alerta);
		Assert.True(Som(1).isPlaying);
		Engine.Run(0.04f);
		Assert.Equal("Ataque", Minotauro.animation.Clip);
		Jogo.Jogador.position = new Vector3(2.5f, 1.5f, -10f);
		// With the player far away and tempoAlerta at 60, the alert lapses within 0.1 s unless it
		// is berserk.
		MinotauroMoves.tempoAlerta = 60;
		Engine.Run(0.1f);
		Assert.False(MinotauroMoves.alerta);
		Engine.Frame();
		Assert.Equal("Walk", Minotauro.animation.Clip);
		MinotauroMoves.alerta = MinotauroMoves.berserk = true;
		MinotauroMoves.tempoAlerta = 60;
		Engine.Run(0.1f);
		Assert.True(MinotauroMoves.alerta);
	}

	[Fact]
	public void KillsThePlayerWhoFliesBleedsLiesDownAndLoses()
	{
		Jogo.Carrega("labirinto");
		// Direction 2 is +x; placing the Minotaur on the player's cell kills the player, who flies
		// along (5,0,0) with three blood effects attached.
		MinotauroMoves.direction = 2;
		Minotauro.position = new Vector3(2.5f, 0.4651f, 2.5f);
		Engine.Frame();
		Assert.True(PlayerMoves.morto && PlayerMoves.voando);
		Assert.Equal(new Vector3(5f, 0f, 0f), PlayerMoves.direcaoVoa);
		Assert.True(Som(5).isPlaying);
		Assert.True(((FPSInputController)Jogo.Jogador.GetComponent(typeof(FPSInputController))).morto);
		Assert.Equal(3, Engine.Objects.Count(o => o.name == "Blood(Clone)" && o.transform.parent == Jogo.Jogador));
		Quaternion girando = Jogo.Jogador.rotation;
		// Holding A does not steer the flight: x reaches 7.6 and the player keeps turning.
		Jogo.Segura(1f, KeyCode.A);
		Assert.Equal(7.6f, Jogo.Jogador.position.x, 3);
		Assert.NotEqual(girando.eulerAngles, Jogo.Jogador.rotation.eulerAngles);
		Engine.Run(0.54f);
		// The blood is gone about 1.54 s after the kill.
		Assert.Equal(0, Jogo.Conta("Blood(Clone)"));
		// Fogo1 is placed 1.5 units ahead in x; by 0.46 s later the flight has ended and the
		// player lies on its side, 90 degrees on z, without moving.
		Jogo.Acha("Fogo1").transform.position = Jogo.Jogador.position + new Vector3(1.5f, 0f, 0f);
		Engine.Run(0.46f);
		Assert.False(PlayerMoves.voando);
		Assert.Equal(new Vector3(0f, 0f, 90f), Jogo.Jogador.rotation.eulerAngles);
		Vector3 caido = Jogo.Jogador.position;
		Engine.Run(0.5f);
		Assert.Equal(caido, Jogo.Jogador.position);
		Assert.Equal("labirinto", Application.loadedLevelName);
		Engine.Run(1.5f);
		// The lose scene "loose" loads about two seconds after the player lies down.
		Assert.Equal("loose", Application.loadedLevelName);
	}

	[Fact]
	public void SaberHitsCostHpUntilItDiesAndADefenceOnlyStaggers()
	{
		Jogo.Carrega("labirinto");
		Cai();
		PlayerConfigs.lightSaberCollected = true;
		Jogo.Segura(0.02f, KeyCode.Alpha2);
		// The spot 2 units ahead of the player, at the Minotaur's standing height of 0.4651.
		Vector3 frente = Jogo.Jogador.position + new Vector3(0f, -1.0349f, 2f);
		Vector3 longe = frente + new Vector3(0f, 0f, 10f);
		Jogo.Segura(0.02f, KeyCode.Mouse1);
		Minotauro.position = frente;
		// Defending while it stands in front makes it flinch with Apanha but costs no hp.
		Engine.Frame();
		Assert.Equal("Apanha", Minotauro.animation.Clip);
		Assert.Equal(3, MinotauroMoves.hp);
		for (int golpe = 2; golpe >= 0; golpe--)
		{
			// Each blow is a click with it away and then one with it in front; every hit costs 1
			// hp, adds three blood effects and plays sound 8, and the last one plays Morre.
			Minotauro.position = longe;
			Jogo.Segura(0.02f, KeyCode.Mouse0);
			Minotauro.position = frente;
			Jogo.Segura(0.02f, KeyCode.Mouse0);
			Assert.Equal(golpe, MinotauroMoves.hp);
			Assert.Equal(3 * (3 - golpe), Jogo.Conta("Blood(Clone)"));
			Assert.True(Som(8).isPlaying);
			Assert.Equal(golpe > 0 ? "Apanha" : "Morre", Minotauro.animation.Clip);
		}
		// Once dead, it plays sound 7, stays where it fell and does not walk.
		Assert.True(Som(7).isPlaying);
		Som(0).Stop();
		Engine.Run(3f);
		Assert.Equal(frente, Minotauro.position);
		Assert.False(Som(0).isPlaying);
	}

	[Fact]
	public void GhostOnlyPuzzlesItAndItsLandingOnTheChestStaysCalm()
	{
		Jogo.Carrega("labirinto");
		PlayerConfigs.ringCollected = true;
		Jogo.Segura(0.02f, KeyCode.Alpha3);
		// As a ghost, meeting the Minotaur only plays Duvida and sound 9; the player lives.
		Minotauro.position = Jogo.Jogador.position + new Vector3(0f, -1.0349f, 0f);
		Engine.Frame();
		Assert.Equal("Duvida", Minotauro.animation.Clip);
		Assert.True(Som(9).isPlaying);
		Assert.False(PlayerMoves.morto);
		Transform chest = Jogo.Acha("Chest(Clone)").transform;
		Jogo.Jogador.position = chest.position + new Vector3(0f, 1f, -2f);
		Jogo.Segura(0.02f, KeyCode.Mouse0);
		// Taking the treasure as a ghost still removes the chest, but the Minotaur is not falling
		// or berserk afterwards, and the player is alive.
		Engine.Run(3.6f);
		Assert.False(chest.gameObject.activeSelf);
		Assert.False(MinotauroMoves.caindo);
		Assert.False(MinotauroMoves.berserk);
		Assert.False(PlayerMoves.morto);
	}
}
