using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads a scene through example/Scenes.cs and drives it with the host calls that the start's commands use.</summary>
public static class Jogo
{
	public static void Carrega(string cena, int seed = 3)
	{
		Scenes.Register();
		// Statics outlive a scene, as in the engine; a test starts as a new game process would.
		PlayerConfigs.fireOn = true;
		PlayerConfigs.lightSaberOn = PlayerConfigs.ringOn = PlayerConfigs.lightSaberCollected = PlayerConfigs.ringCollected = false;
		HandsMove.acendendo = false;
		Buraco.casaCriada = false;
		Engine.Quit = false;
		Engine.Release();
		UnityEngine.Random.seed = seed;
		Engine.Load(cena);
		Engine.Frame();
	}

	/// <summary>Holds the keys for that much game time, as the command hold does.</summary>
	public static void Segura(float segundos, params KeyCode[] teclas)
	{
		Engine.Hold(teclas);
		Engine.Run(segundos);
		Engine.Release();
	}

	public static GameObject Acha(string nome)
	{
		return GameObject.Find(nome);
	}

	public static int Conta(string nome)
	{
		return Engine.Objects.Count(o => o.name == nome && o.activeInHierarchy);
	}

	public static Transform Jogador
	{
		get { return Acha("Player").transform; }
	}

	/// <summary>Grid x and z of a vertex of the maze's tree (its fields 5 and 6).</summary>
	public static (int X, int Z) Celula(int vertice)
	{
		object[] info = (object[])SceneManagerScript.arvore[vertice];
		return (Convert.ToInt32(info[5]), Convert.ToInt32(info[6]));
	}

	public static int Campo(int vertice, int campo)
	{
		return Convert.ToInt32(((object[])SceneManagerScript.arvore[vertice])[campo]);
	}

	public static Vector3 Centro((int X, int Z) celula, float y)
	{
		return new Vector3(celula.X * 5f + 2.5f, y, celula.Z * 5f + 2.5f);
	}

	/// <summary>Puts the player 1.5 units short of the object on z, in its cell, and walks it in.</summary>
	public static void Encosta(Transform alvo)
	{
		Jogador.position = new Vector3(alvo.position.x, 1.5f, alvo.position.z - 1.5f);
		Engine.Frame();
		Segura(0.3f, KeyCode.W);
	}

	/// <summary>Walks the player from its cell to that one along the tree's links, one second a cell.</summary>
	public static void AndaAte((int X, int Z) destino)
	{
		Dictionary<(int, int), (int, int)> vindo = new Dictionary<(int, int), (int, int)>();
		(int, int) inicio = ((int)(Jogador.position.x / 5f), (int)(Jogador.position.z / 5f));
		Queue<(int, int)> fila = new Queue<(int, int)>(new[] { inicio });
		vindo[inicio] = inicio;
		while (fila.Count > 0)
		{
			(int, int) atual = fila.Dequeue();
			for (int i = 0; i < SceneManagerScript.arvore.length; i++)
			{
				int pai = Campo(i, 1);
				if (pai < 0)
				{
					continue;
				}
				foreach (((int, int) a, (int, int) b) in new[] { (Celula(i), Celula(pai)), (Celula(pai), Celula(i)) })
				{
					if (a == atual && !vindo.ContainsKey(b))
					{
						vindo[b] = a;
						fila.Enqueue(b);
					}
				}
			}
		}
		List<(int X, int Z)> rota = new List<(int X, int Z)>();
		for ((int, int) c = destino; c != inicio; c = vindo[c])
		{
			rota.Insert(0, c);
		}
		(int X, int Z) de = inicio;
		foreach ((int X, int Z) passo in rota)
		{
			Segura(1f, passo.X > de.X ? KeyCode.D : passo.X < de.X ? KeyCode.A : passo.Z > de.Z ? KeyCode.W : KeyCode.S);
			de = passo;
		}
	}
}
