/*
 * Gives each scene name a builder that Engine.Load runs after clearing the old scene. The builders
 * compose three helpers: Make creates a named object with a parent, local position, tag and
 * components; Box adds a box collider; Prefab makes an inactive template. Labirinto wires the
 * scripts' public fields to those templates and to the scene manager, the player and other objects
 * while building, before any frame runs the scripts' Start.
 */
using System;
using UnityEngine;

/// <summary>
/// Builds the five scenes that the scripts load by name, with the object names, tags, children, components,
/// public fields and prefabs that the scripts look up. A prefab is an inactive object of the scene.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.Scenes["menu"] = Menu;
		// The load scene is one object whose LoadScene gets alturaBotao 20, tamBotao 300, tamCaixa
		// 400, alturaCaixa 340 and espacamento 5.
		Engine.Scenes["load"] = () => Make("Instructions", Vector3.zero, null, null, typeof(LoadScene)).GetComponent<LoadScene>().Set(20f, 300f, 400, 340, 5);
		Engine.Scenes["labirinto"] = Labirinto;
		Engine.Scenes["win"] = () => Make("Win", Vector3.zero, null, null, typeof(win));
		Engine.Scenes["loose"] = () => Make("Loose", Vector3.zero, null, null, typeof(loose));
	}

	/// <summary>
	/// An extension method, so the five fields are set in the same expression that builds the load
	/// scene.
	/// </summary>
	private static void Set(this LoadScene instrucoes, float alturaBotao, float tamBotao, int tamCaixa, int alturaCaixa, int espacamento)
	{
		instrucoes.alturaBotao = alturaBotao;
		instrucoes.tamBotao = tamBotao;
		instrucoes.tamCaixa = tamCaixa;
		instrucoes.alturaCaixa = alturaCaixa;
		instrucoes.espacamento = espacamento;
	}

	private static void Menu()
	{
		Make("MainCamera", new Vector3(-8f, -27.5f, 27.82035f), null, null, typeof(CameraScript));
		Make("CreditsRoll", new Vector3(-5.820547f, -32.67897f, 61.33261f), null, null, typeof(CreditsRollScript));
		// Start and Credits are scaled evenly by 0.6194171; the other menu objects keep scale one.
		Make("Start", new Vector3(-8.166042f, -26.30577f, 32.5599f), null, null, typeof(StartGameScript)).transform.localScale = Vector3.one * 0.6194171f;
		Make("Credits", new Vector3(-7.73903f, -27.08643f, 32.51117f), null, null, typeof(CreditsScript)).transform.localScale = Vector3.one * 0.6194171f;
		Make("Quit", new Vector3(-7.940749f, -29.11656f, 33.64942f), null, null, typeof(QuitGameScript));
	}

	private static void Labirinto()
	{
		// The templates come first so that later lines can hand them to the scripts. Parede gets a
		// solid 0.5 x 10 x 5 box, while Blood and Poeira get no box.
		Transform parede = Prefab("Parede", null, new Vector3(0.5f, 10f, 5f), false);
		Transform blood = Prefab("Blood", null, null, false, typeof(BloodScript), typeof(ParticleSystem));
		Transform poeira = Prefab("Poeira", null, null, false, typeof(ParticleSystem));

		GameObject manager = Make("SceneManager", Vector3.zero, null, null, typeof(SceneManagerScript));
		SceneManagerScript cena = manager.GetComponent<SceneManagerScript>();
		cena.portal = Prefab("Portal", "Portal", new Vector3(2f, 2f, 2f), true);
		// Chest, ChestEnemy, Portal and Buraco get trigger boxes, so they report overlaps instead
		// of blocking.
		cena.chest = Prefab("Chest", "Chest", new Vector3(1.5f, 1f, 1.5f), true, typeof(Chest), typeof(Animation), typeof(AudioSource));
		// Artefato hangs under the inactive chest template, so it is inactive in the hierarchy
		// even though its particles are started here.
		Make("Artefato", Vector3.zero, cena.chest, null, typeof(AudioSource), typeof(ParticleSystem)).GetComponent<ParticleSystem>().Play();
		cena.lightSaber = Prefab("LightSaberCollect", "LightSaberCollect", Vector3.one, true);
		cena.ring = Prefab("RingCollect", "RingCollect", Vector3.one, true);
		cena.chestEnemy = Prefab("ChestEnemy", null, new Vector3(1.5f, 1f, 1.5f), true, typeof(ChestEnemy), typeof(Animation), typeof(AudioSource), typeof(AudioSource), typeof(AudioSource));
		Box(Make("Soco", new Vector3(0f, 0f, -1.5f), cena.chestEnemy, null, typeof(ChestEnemySoco)), new Vector3(1.5f, 1f, 1.5f), true);
		((ChestEnemySoco)cena.chestEnemy.GetComponentInChildren(typeof(ChestEnemySoco))).chestEnemy = cena.chestEnemy;
		cena.buraco = Prefab("Buraco", null, new Vector3(2f, 1f, 2f), true, typeof(Buraco));
		((Buraco)cena.buraco.GetComponent(typeof(Buraco))).sceneManager = manager.transform;
		// House has no box of its own. Its child Chao is a solid 30 x 1 x 30 floor at y -0.5, so
		// the floor's top is at 0, and PortalSecreto is a tagged trigger one unit up.
		cena.house = Prefab("House", null, null, false, typeof(HouseActions), typeof(Animation));
		Make("Musica", Vector3.zero, cena.house, null, typeof(AudioSource), typeof(AudioSource), typeof(AudioSource));
		Box(Make("Chao", new Vector3(0f, -0.5f, 0f), cena.house, null), new Vector3(30f, 1f, 30f), false);
		Box(Make("PortalSecreto", new Vector3(0f, 1f, 0f), cena.house, "PortalSecreto"), new Vector3(2f, 2f, 2f), true);

		GameObject piso = Make("Piso", Vector3.zero, null, "Piso", typeof(CriaLabirintoAleatorio));
		// Piso gets a solid unit box along with the wall template and the manager that its maze
		// script uses.
		Box(piso, Vector3.one, false);
		piso.GetComponent<CriaLabirintoAleatorio>().paredeLabirinto = parede;
		piso.GetComponent<CriaLabirintoAleatorio>().sceneManager = manager.transform;

		// Components are added in the order listed, so GetComponents returns the player's single
		// AudioSource after FPSInputController.
		GameObject player = Make("Player", new Vector3(2.5f, 1.5f, 2.5f), null, "Player", typeof(CharacterController), typeof(PlayerMoves), typeof(PlayerConfigs), typeof(FPSInputController), typeof(AudioSource));
		player.GetComponent<PlayerMoves>().blood = blood;
		player.GetComponent<PlayerMoves>().sceneManager = manager.transform;
		Transform jogador = player.transform;
		Make("hands2", Vector3.zero, jogador, null, typeof(HandsMove), typeof(Animation), typeof(Renderer));
		GameObject sabre = Make("handsSaber", Vector3.zero, jogador, null, typeof(HandsMoveSaber), typeof(Animation), typeof(AudioSource), typeof(AudioSource), typeof(AudioSource), typeof(Renderer));
		// Makes the chain handsSaber, Cabo, Lamina, LightSaber. The blade's 0.2 x 0.2 x 1.2
		// trigger sits at (0, -0.5, 1) under Lamina, so it moves with the hands.
		Transform lamina = Make("Lamina", Vector3.zero, Make("Cabo", Vector3.zero, sabre.transform, null, typeof(Renderer)).transform, null, typeof(Renderer)).transform;
		Box(Make("LightSaber", new Vector3(0f, -0.5f, 1f), lamina, "LightSaber", typeof(Renderer)), new Vector3(0.2f, 0.2f, 1.2f), true);
		Transform anel = Make("handsRing", Vector3.zero, jogador, null, typeof(HandsMoveRing), typeof(Animation), typeof(AudioSource)).transform;
		Make("ArmRing1", Vector3.zero, anel, null, typeof(Renderer));
		Make("ArmRing2", Vector3.zero, anel, null, typeof(Renderer));
		Make("RingAurea", Vector3.zero, anel, null, typeof(ParticleSystem));
		Light luzFogo = Make("LuzFogo", Vector3.zero, jogador, null, typeof(Light)).light;
		luzFogo.color = new Color(0.92f, 0.81f, 0.32f);
		luzFogo.intensity = 2f;
		// This child is "Main Camera" with a space, unlike the menu's "MainCamera".
		Make("Main Camera", Vector3.zero, jogador, null, typeof(AudioSource));

		GameObject minotauro = Make("Minotauro", new Vector3(-50f, 0.4651f, -50f), null, "Minotauro", typeof(MinotauroMoves), typeof(Animation));
		// The loop adds ten AudioSources after MinotauroMoves and Animation.
		for (int i = 0; i < 10; i++)
		{
			minotauro.AddComponent<AudioSource>();
		}
		// The 3-high box centred 1.5 up spans 0 to 3 above the minotaur's origin instead of
		// straddling it.
		Box(minotauro, new Vector3(1.5f, 3f, 1.5f), true).center = new Vector3(0f, 1.5f, 0f);
		MinotauroMoves monstro = minotauro.GetComponent<MinotauroMoves>();
		monstro.sceneManager = manager.transform;
		monstro.player = jogador;
		monstro.poeira = poeira;
		monstro.blood = blood;

		Torch("Fogo1", new Vector3(0.5f, 1.5f, 2.5f));
		Torch("Fogo2", new Vector3(2.5f, 1.5f, 0.5f));
		// Limbo is a 1000 x 10 x 1000 trigger centred at y -200, covering y -205 to -195 and x and
		// z from -475 to 525.
		Box(Make("Limbo", new Vector3(25f, -200f, 25f), null, "Limbo"), new Vector3(1000f, 10f, 1000f), true);
	}

	/// <summary>
	/// Each torch uses one string for both its name and its tag, carries a trigger box, and has a
	/// child Light at intensity 0, so the light is off until a script raises it.
	/// </summary>
	private static void Torch(string tag, Vector3 position)
	{
		GameObject tocha = Make(tag, position, null, tag, typeof(FireScript), typeof(ParticleSystem));
		Box(tocha, new Vector3(0.5f, 1f, 0.5f), true);
		Make("Light", Vector3.zero, tocha.transform, null, typeof(Light)).light.intensity = 0f;
	}

	private static GameObject Make(string name, Vector3 localPosition, Transform parent, string tag, params Type[] components)
	{
		GameObject made = new GameObject(name);
		if (parent != null)
		{
			// The parent is set before localPosition, so the position is relative to the parent.
			// With a null parent, the position is in world space.
			made.transform.parent = parent;
		}
		made.transform.localPosition = localPosition;
		// A null tag leaves the object's default tag unchanged.
		made.tag = tag ?? made.tag;
		foreach (Type component in components)
		{
			made.AddComponent(component);
		}
		return made;
	}

	/// <summary>
	/// Returns the collider so that callers can set more on it, as the minotaur's center.
	/// </summary>
	private static BoxCollider Box(GameObject owner, Vector3 size, bool isTrigger)
	{
		BoxCollider box = owner.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = isTrigger;
		return box;
	}

	/// <summary>An inactive object that the scripts copy with Instantiate; a size gives it a box.</summary>
	private static Transform Prefab(string name, string tag, Vector3? size, bool isTrigger, params Type[] components)
	{
		GameObject prefab = Make(name, Vector3.zero, null, tag, components);
		if (size != null)
		{
			Box(prefab, size.Value, isTrigger);
		}
		// Deactivates the template only after it is fully built. Because Engine.Frame skips
		// inactive objects, the template's own scripts never get Start or Update.
		prefab.SetActive(false);
		return prefab.transform;
	}
}
