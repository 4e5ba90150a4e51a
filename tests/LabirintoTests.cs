/*
 * Loads the "labirinto" scene through Jogo with a fixed seed and checks what the scene builds and
 * how it plays: the tree in SceneManagerScript.arvore, the walls on grid edges that no tree link
 * crosses, the chest and extras at the deepest vertices, the player's recorded path, and the
 * chest, portal and win sequence. Each vertex is read as an object array whose field 0 is its
 * depth, field 1 its parent index (-1 for the root) and fields 5 and 6 its grid x and z. Several
 * tests overwrite the static tree or positions and then call a scene method directly, so they rely
 * on Jogo.Carrega resetting statics and reloading first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Array = UnityScript.Lang.Array;

/// <summary>The maze: its tree and walls, the chest, the extras, walking, the treasure and winning.</summary>
public class LabirintoTests
{
	[Fact]
	public void MazeGrowsATreeOverEveryCellAndWallsEveryEdgeNoLinkCrosses()
	{
		Jogo.Carrega("labirinto");
		Transform piso = Jogo.Acha("Piso").transform;
		// A floor 50 units wide centred at 25 covers the 10 by 10 grid of 5-unit cells that the
		// tree's 100 vertices fill.
		Assert.Equal(new Vector3(25f, 0f, 25f), piso.position);
		Assert.Equal(new Vector3(50f, 1f, 50f), piso.localScale);
		Assert.False(Screen.showCursor);
		SceneManagerScript cena = (SceneManagerScript)Jogo.Acha("SceneManager").GetComponent(typeof(SceneManagerScript));
		Assert.Same(CriaLabirintoAleatorio.vertices_info, cena.getArvore());
		Assert.Equal(100, cena.getArvore().length);
		HashSet<(int, int)> celulas = new HashSet<(int, int)>();
		HashSet<(float, float)> ligacoes = new HashSet<(float, float)>();
		for (int i = 0; i < 100; i++)
		{
			(int x, int z) = Jogo.Celula(i);
			celulas.Add((x, z));
			int pai = Jogo.Campo(i, 1);
			// The root is vertex 0 at cell (0,0), with depth 0 and parent -1; every other vertex
			// must sit one grid step from its parent and one level deeper.
			if (i == 0)
			{
				Assert.Equal((0, 0), (x, z));
				Assert.Equal(-1, pai);
				Assert.Equal(0, Jogo.Campo(i, 0));
				continue;
			}
			(int px, int pz) = Jogo.Celula(pai);
			Assert.Equal(1, Math.Abs(px - x) + Math.Abs(pz - z));
			Assert.Equal(Jogo.Campo(pai, 0) + 1, Jogo.Campo(i, 0));
			// A link's midpoint is where the wall between its two cells would stand: cells (0,0)
			// and (1,0) give x = 1*2.5+2.5 = 5 and z = 0*2.5+2.5 = 2.5.
			ligacoes.Add(((x + px) * 2.5f + 2.5f, (z + pz) * 2.5f + 2.5f));
		}
		// 100 distinct cells from 100 vertices means the tree reaches each cell exactly once.
		Assert.Equal(100, celulas.Count);
		List<Vector3> paredes = Engine.Objects.Where(o => o.name == "Parede(Clone)").Select(o => o.transform.position).ToList();
		// 121 walls are 40 on the border, 10 per side, plus the interior edges no link crosses:
		// 9*10*2 = 180 interior edges less the tree's 99 links leaves 81.
		Assert.Equal(121, paredes.Count);
		Assert.Equal(40, paredes.Count(p => p.x == 0f || p.x == 50f || p.z == 0f || p.z == 50f));
		for (int a = 1; a < 10; a++)
		{
			for (int b = 0; b < 10; b++)
			{
				// The edge between columns a-1 and a in row b, then between rows a-1 and a in column b.
				foreach ((float x, float z) borda in new[] { (a * 5f, b * 5f + 2.5f), (b * 5f + 2.5f, a * 5f) })
				{
					// At height 5, each interior edge has either a link or a wall, never both and
					// never neither.
					Assert.NotEqual(ligacoes.Contains(borda), paredes.Contains(new Vector3(borda.x, 5f, borda.z)));
				}
			}
		}
	}

	[Fact]
	public void SameSeedGivesTheSameMaze()
	{
		Jogo.Carrega("labirinto", 11);
		List<Vector3> primeiro = Engine.Objects.Where(o => o.name == "Parede(Clone)").Select(o => o.transform.position).ToList();
		Jogo.Carrega("labirinto", 11);
		// The same seed must give the same wall positions in the same order, since Carrega sets
		// Random.seed before loading.
		Assert.Equal(primeiro, Engine.Objects.Where(o => o.name == "Parede(Clone)").Select(o => o.transform.position).ToList());
	}

	[Fact]
	public void ChestSitsOverTheFirstDeepestVertexFacingItsParent()
	{
		Jogo.Carrega("labirinto");
		Array arvore = SceneManagerScript.arvore;
		// The chest's vertex is the first index, in array order, among those of greatest depth.
		int maior = Enumerable.Range(0, arvore.length).Max(i => Jogo.Campo(i, 0));
		int bau = Enumerable.Range(0, arvore.length).First(i => Jogo.Campo(i, 0) == maior);
		Assert.Equal(1, Jogo.Conta("Chest(Clone)"));
		Transform chest = Jogo.Acha("Chest(Clone)").transform;
		Assert.Equal(Jogo.Centro(Jogo.Celula(bau), 0.5f), chest.position);
		// The chest stands at its cell's centre at height 0.5, turned by Facing toward its
		// parent's cell.
		Assert.Equal(Facing(Jogo.Celula(bau), Jogo.Celula(Jogo.Campo(bau, 1))), chest.rotation.eulerAngles.y);
	}

	private static float Facing((int X, int Z) celula, (int X, int Z) pai)
	{
		// The sides are tried in this order: parent at +x gives 270, at +z 180, at -x 90, and
		// anything else 0.
		return pai.X > celula.X ? 270f : pai.Z > celula.Z ? 180f : pai.X < celula.X ? 90f : 0f;
	}

	[Theory]
	[InlineData(1, 0, 270f)]
	[InlineData(0, 1, 180f)]
	[InlineData(-1, 0, 90f)]
	[InlineData(0, -1, 0f)]
	public void ChestFacesTheSideItsParentLiesOn(int dx, int dz, float yaw)
	{
		Jogo.Carrega("labirinto");
		// The chest made on loading is turned off so that Find, which only sees active objects,
		// returns the one CriaBau makes from the tree set below.
		Engine.Objects.Single(o => o.name == "Chest(Clone)").SetActive(false);
		// The empty node before the deepest one is skipped.
		SceneManagerScript.arvore = new Array(new object[] { 0, -1, 2, -1, -1, 5 + dx, 5 + dz }, null, new object[] { 1, 0, -1, -1, -1, 5, 5 });
		((SceneManagerScript)Jogo.Acha("SceneManager").GetComponent(typeof(SceneManagerScript))).CriaBau();
		Transform chest = Jogo.Acha("Chest(Clone)").transform;
		// Cell (5,5) has its centre at 5*5+2.5 = 27.5 on both axes, whatever side the root is
		// placed on.
		Assert.Equal(new Vector3(27.5f, 0.5f, 27.5f), chest.position);
		Assert.Equal(yaw, chest.rotation.eulerAngles.y);
	}

	/// <summary>
	/// Indexed by the numbers held in SceneManagerScript.easterEggsEscolhidos.
	/// </summary>
	private static readonly string[] Extras = { "LightSaberCollect(Clone)", "RingCollect(Clone)", "ChestEnemy(Clone)", "Buraco(Clone)" };

	[Fact]
	public void ExtrasGoToTheDeepestVerticesAwayFromEachOther()
	{
		Jogo.Carrega("labirinto");
		SceneManagerScript cena = (SceneManagerScript)Jogo.Acha("SceneManager").GetComponent(typeof(SceneManagerScript));
		List<int> ovos = SceneManagerScript.easterEggsEscolhidos.Cast<object>().Select(Convert.ToInt32).ToList();
		List<int> lugares = SceneManagerScript.posicoesEscolhidas.Cast<object>().Select(Convert.ToInt32).ToList();
		Assert.InRange(ovos.Count, 1, 2);
		Assert.Equal(ovos.Count, ovos.Distinct().Count());
		// One or two distinct extras are chosen, and posicoesEscolhidas holds one more entry than
		// them: a position already taken before the first extra.
		Assert.Equal(ovos.Count + 1, lugares.Count);
		for (int k = 0; k < ovos.Count; k++)
		{
			// Replays the choice: a vertex is free when VerificaPosicao calls it close to none of
			// the positions taken before extra k; the expected one is the first free vertex of
			// greatest depth, or 0 when none is free or every free one has depth 0.
			List<int> livres = Enumerable.Range(0, 100).Where(i => lugares.Take(k + 1).All(j => !cena.VerificaPosicao(j, i))).ToList();
			int esperado = livres.Count == 0 || livres.Max(i => Jogo.Campo(i, 0)) == 0 ? 0 : livres.First(i => Jogo.Campo(i, 0) == livres.Max(v => Jogo.Campo(v, 0)));
			Assert.Equal(esperado, lugares[k + 1]);
			GameObject extra = Jogo.Acha(Extras[ovos[k]]);
			// The extra's object exists only when that vertex's parent index is above 0, that is,
			// when its parent is not the root.
			Assert.Equal(Jogo.Campo(esperado, 1) > 0, extra != null);
			if (extra != null)
			{
				Assert.Equal(Jogo.Centro(Jogo.Celula(esperado), 0f).x, extra.transform.position.x);
				Assert.Equal(Jogo.Centro(Jogo.Celula(esperado), 0f).z, extra.transform.position.z);
			}
		}
		// No extra other than the chosen ones is present in the scene.
		Assert.Equal(ovos.Count, Extras.Count(nome => Jogo.Acha(nome) != null));
	}

	[Fact]
	public void PositionsCountAsCloseUpToDistanciaMinimaOnBothAxes()
	{
		Jogo.Carrega("labirinto");
		SceneManagerScript cena = (SceneManagerScript)Jogo.Acha("SceneManager").GetComponent(typeof(SceneManagerScript));
		// Four vertices at cells (0,0), (5,5), (6,5) and (5,6), so vertex 0 lies 5 away on both
		// axes from vertex 1, and 6 away on one axis from the other two.
		SceneManagerScript.arvore = new Array(
			new object[] { 0, -1, 1, -1, -1, 0, 0 },
			new object[] { 1, 0, -1, -1, -1, 5, 5 },
			new object[] { 1, 0, -1, -1, -1, 6, 5 },
			new object[] { 1, 0, -1, -1, -1, 5, 6 });
		// A vertex is close to itself, a gap of 5 on both axes still counts as close, and a gap of
		// 6 on either axis does not.
		Assert.True(cena.VerificaPosicao(1, 1));
		Assert.True(cena.VerificaPosicao(0, 1));
		Assert.False(cena.VerificaPosicao(0, 2));
		Assert.False(cena.VerificaPosicao(0, 3));
	}

	[Fact]
	public void NoExtraIsMadeWhereTheParentIsTheRoot()
	{
		Jogo.Carrega("labirinto");
		foreach (string nome in Extras)
		{
			// Every extra is turned off first, so a RingCollect found afterwards could only come
			// from PosicionaEasterEgg.
			Engine.Objects.Where(o => o.name == nome).ToList().ForEach(o => o.SetActive(false));
		}
		SceneManagerScript.arvore = new Array(new object[] { 0, -1, 1, -1, -1, 0, 0 }, new object[] { 1, 0, -1, -1, -1, 1, 0 });
		SceneManagerScript.posicoesEscolhidas = new Array();
		((SceneManagerScript)Jogo.Acha("SceneManager").GetComponent(typeof(SceneManagerScript))).PosicionaEasterEgg(1);
		// Position 1 is still recorded even though no RingCollect object is made for it.
		Assert.Equal(1, SceneManagerScript.posicoesEscolhidas[0]);
		Assert.Null(Jogo.Acha("RingCollect(Clone)"));
	}

	[Fact]
	public void WalkingKeepsOutOfWallsAndRecordsThePath()
	{
		Jogo.Carrega("labirinto");
		PlayerMoves jogador = (PlayerMoves)Jogo.Jogador.GetComponent(typeof(PlayerMoves));
		// Finds the chest's vertex by its cell centre, then climbs parent links to the root and
		// reverses them into a route; the test needs that route to hold at least four cells.
		int bau = Enumerable.Range(0, 100).First(i => Jogo.Centro(Jogo.Celula(i), 0.5f) == Jogo.Acha("Chest(Clone)").transform.position);
		List<(int X, int Z)> rota = new List<(int X, int Z)>();
		for (int v = bau; v >= 0; v = Jogo.Campo(v, 1))
		{
			rota.Insert(0, Jogo.Celula(v));
		}
		// One second of a key per cell; the player must arrive exactly at rota[3]'s centre, with
		// the path holding the route's first four cells.
		Jogo.AndaAte(rota[3]);
		Assert.Equal(Jogo.Centro(rota[3], 1.5f), Jogo.Jogador.position);
		Assert.Equal(rota.Take(4).ToList(), Percurso(jogador));
		Jogo.AndaAte(rota[2]);
		// Stepping back to rota[2] removes the last cell from the path rather than adding one.
		Assert.Equal(rota.Take(3).ToList(), Percurso(jogador));
		// Each side with no link is a wall: walking into it for a second keeps the player in its cell.
		foreach ((KeyCode tecla, int dx, int dz) in new[] { (KeyCode.A, -1, 0), (KeyCode.D, 1, 0), (KeyCode.S, 0, -1), (KeyCode.W, 0, 1) })
		{
			(int X, int Z) vizinho = (rota[2].X + dx, rota[2].Z + dz);
			// Vertices 1 to 99 are all the non-root ones; a side with a link to the neighbour is
			// open and so is skipped.
			if (Enumerable.Range(1, 99).Any(i => Jogo.Celula(i) == rota[2] && Jogo.Celula(Jogo.Campo(i, 1)) == vizinho || Jogo.Celula(i) == vizinho && Jogo.Celula(Jogo.Campo(i, 1)) == rota[2]))
			{
				continue;
			}
			Jogo.Segura(1f, tecla);
			// Staying within 2.5 of the centre on both axes means the player is still inside the
			// cell.
			Assert.InRange(Math.Abs(Jogo.Jogador.position.x - Jogo.Centro(rota[2], 0f).x), 0f, 2.5f);
			Assert.InRange(Math.Abs(Jogo.Jogador.position.z - Jogo.Centro(rota[2], 0f).z), 0f, 2.5f);
			// Back to the centre with a frame, so each direction starts from the same spot.
			Jogo.Jogador.position = Jogo.Centro(rota[2], 1.5f);
			Engine.Frame();
		}
		// Bumping into walls adds nothing to the path.
		Assert.Equal(rota.Take(3).ToList(), Percurso(jogador));
		StringWriter saida = new StringWriter();
		// Captures standard output: printPercurso must write each path cell as "[x, z]" on its own
		// line, and the stream is put back on the console afterwards for later tests.
		Console.SetOut(saida);
		jogador.printPercurso();
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		Assert.Equal(string.Concat(rota.Take(3).Select(c => "[" + c.X + ", " + c.Z + "]" + Environment.NewLine)), saida.ToString());
	}

	private static List<(int X, int Z)> Percurso(PlayerMoves jogador)
	{
		// Each path entry is an int array of grid x and z.
		return jogador.getPercurso().Cast<int[]>().Select(c => (c[0], c[1])).ToList();
	}

	[Fact]
	public void PathDropsAStepBackButNotAStepIntoAnOlderCell()
	{
		Jogo.Carrega("labirinto");
		PlayerMoves jogador = (PlayerMoves)Jogo.Jogador.GetComponent(typeof(PlayerMoves));
		// Teleporting a frame at a time: (1,0),(2,0),(1,0) drops (2,0) as a step back; then (2,0)
		// and (3,0) are added, and (1,0) after (3,0) is appended because it is not the cell just
		// before.
		foreach ((int, int) celula in new[] { (1, 0), (2, 0), (1, 0), (2, 0), (3, 0), (1, 0) })
		{
			Jogo.Jogador.position = Jogo.Centro(celula, 1.5f);
			Engine.Frame();
		}
		Assert.Equal(new List<(int X, int Z)> { (0, 0), (1, 0), (2, 0), (3, 0), (1, 0) }, Percurso(jogador));
	}

	[Fact]
	public void ChestOpensOnceAndItsTreasureMakesThePortalAndDropsTheMinotaur()
	{
		Jogo.Carrega("labirinto");
		Transform chest = Jogo.Acha("Chest(Clone)").transform;
		Engine.Run(1f);
		Jogo.Encosta(chest);
		// Touching the chest starts its "Abre" clip and sound.
		Assert.True(chest.animation.IsPlaying("Abre"));
		Assert.True(chest.audio.isPlaying);
		chest.audio.Stop();
		Jogo.Segura(0.4f, KeyCode.S);
		Engine.Run(1f);
		Jogo.Segura(0.4f, KeyCode.W);
		// After backing off, waiting and walking in again, the clip and sound stay stopped, so the
		// chest opens only once.
		Assert.False(chest.animation.isPlaying);
		Assert.False(chest.audio.isPlaying);
		Jogo.Segura(0.2f, KeyCode.S);
		// Clicking near the chest takes the treasure: the artefact's sound plays and its particles
		// stop, one portal appears over the root cell's centre at height 3, and the Minotaur is
		// placed high over the chest.
		Jogo.Segura(0.1f, KeyCode.Mouse0);
		Transform artefato = chest.Find("Artefato");
		Assert.True(artefato.audio.isPlaying);
		Assert.False(artefato.particleSystem.isPlaying);
		Assert.Equal(1, Jogo.Conta("Portal(Clone)"));
		Assert.Equal(new Vector3(2.5f, 3f, 2.5f), Jogo.Acha("Portal(Clone)").transform.position);
		Transform minotauro = Jogo.Acha("Minotauro").transform;
		Assert.True(minotauro.position.y > 25f);
		Assert.Equal(chest.position.x, minotauro.position.x);
		Assert.Equal(chest.position.z, minotauro.position.z);
		// The player waits in the root cell, off the portal's centre.
		Jogo.Jogador.position = new Vector3(2.5f, 1.5f, 4f);
		Engine.Run(1.5f);
		Assert.False(chest.gameObject.activeSelf);
		// 1.5 s later the chest is gone and the Minotaur is landing but not yet berserk; 2 s more
		// makes it berserk and alert.
		Assert.Equal("Aterrisa", minotauro.animation.Clip);
		Assert.False(MinotauroMoves.berserk);
		Engine.Run(2f);
		Assert.True(MinotauroMoves.berserk);
		Assert.True(MinotauroMoves.alerta);
	}

	[Fact]
	public void WalkingIntoThePortalAliveWins()
	{
		Jogo.Carrega("labirinto");
		Transform chest = Jogo.Acha("Chest(Clone)").transform;
		// Standing 2 units south of the chest and clicking takes the treasure without walking into
		// the chest.
		Jogo.Jogador.position = chest.position + new Vector3(0f, 1f, -2f);
		Jogo.Segura(0.02f, KeyCode.Mouse0);
		Jogo.Jogador.position = new Vector3(2.5f, 1.5f, 4f);
		Engine.Frame();
		// Walking south into the portal over the root cell starts the player's sound.
		Jogo.Segura(0.2f, KeyCode.S);
		Assert.True(Jogo.Jogador.audio.isPlaying);
		Engine.Run(1.3f);
		// The level changes only after a delay: still the maze 1.3 s after the walk, and "win" 0.1
		// s later.
		Assert.Equal("labirinto", Application.loadedLevelName);
		Engine.Run(0.1f);
		Assert.Equal("win", Application.loadedLevelName);
	}
}
