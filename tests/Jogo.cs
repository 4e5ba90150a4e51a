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
}
