/*
 * Tests the player's three hand rigs, hands2, handsSaber and handsRing, in the "labirinto" scene:
 * lighting and putting out the torch, picking up the saber or the ring, and keys 1 to 3 switching
 * modes through the static flags in PlayerConfigs. A rig counts as shown or hidden only when all
 * renderers under it are enabled, or all disabled. The saber and ring pickup tests load seeds 36
 * and 9, which must place those pickups in the maze; other tests set the collected flags directly
 * so as not to walk to a pickup.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The player's hands: torches, the light saber, the ring, and the mode keys.</summary>
public class MaosTests
{
	private static bool Mostra(string maos)
	{
		// Mostra and Esconde are not opposites: a rig with some renderers on and some off fails
		// both.
		return Jogo.Jogador.Find(maos).GetComponentsInChildren(typeof(Renderer)).All(r => ((Renderer)r).enabled);
	}

	private static bool Esconde(string maos)
	{
		return Jogo.Jogador.Find(maos).GetComponentsInChildren(typeof(Renderer)).All(r => !((Renderer)r).enabled);
	}

	[Fact]
	public void TorchLightsWithTheLeftButtonAndGoesOutWithTheRight()
	{
		Jogo.Carrega("labirinto");
		Animation maos = Jogo.Jogador.Find("hands2").animation;
		Transform tocha = Jogo.Acha("Fogo1").transform;
		// A short left click starts the Light_Torch clip on hands2.
		Jogo.Segura(0.02f, KeyCode.Mouse0);
		Assert.Equal("Light_Torch", maos.Clip);
		// Held long enough, the clip ends, the Fogo1 particles play and its light reaches 4.7.
		Jogo.Segura(1.2f, KeyCode.Mouse0, KeyCode.A);
		Assert.Null(maos.Clip);
		Assert.True(tocha.particleSystem.isPlaying);
		Assert.Equal(4.7f, tocha.Find("Light").light.intensity);
		Jogo.Segura(0.5f, KeyCode.D);
		// Moving plays Run, which ends one frame after the key is released.
		Assert.Equal("Run", maos.Clip);
		Engine.Frame();
		Assert.Null(maos.Clip);
		// Holding the right button puts the torch out: particles stop and the light drops to 0.
		Jogo.Segura(0.6f, KeyCode.Mouse1, KeyCode.A);
		Assert.False(tocha.particleSystem.isPlaying);
		Assert.Equal(0f, tocha.Find("Light").light.intensity);
	}

	[Fact]
	public void SaberPickupEquipsItAndTheKeysSwitchModes()
	{
		Jogo.Carrega("labirinto", 36);
		Assert.True(Mostra("hands2") && Esconde("handsSaber") && Esconde("handsRing"));
		GameObject coleta = Jogo.Acha("LightSaberCollect(Clone)");
		Transform camera = Jogo.Jogador.Find("Main Camera");
		AudioSource[] sons = Jogo.Jogador.Find("handsSaber").GetComponents(typeof(AudioSource)).Cast<AudioSource>().ToArray();
		// The camera's sound is started so the pickup can be seen stopping it.
		camera.audio.Play();
		Jogo.Encosta(coleta.transform);
		Assert.False(coleta.activeSelf);
		Light luz = Jogo.Jogador.Find("LuzFogo").light;
		// With the saber, the LuzFogo light turns blue at intensity 2 and the saber rig's first
		// two sounds play.
		Assert.Equal(new Color(0.37f, 0.6f, 0.95f), luz.color);
		Assert.Equal(2f, luz.intensity);
		Assert.False(camera.audio.isPlaying);
		Assert.True(sons[0].isPlaying && sons[1].isPlaying);
		Assert.True(Esconde("hands2") && Mostra("handsSaber") && Esconde("handsRing"));
		Jogo.Segura(0.02f, KeyCode.Alpha1);
		Assert.Equal("Player", Jogo.Jogador.tag);
		// Key 1 brings back the fire colour and the camera sound, stops both saber sounds and
		// shows only hands2.
		Assert.Equal(new Color(0.92f, 0.81f, 0.32f), luz.color);
		Assert.True(camera.audio.isPlaying);
		Assert.False(sons[0].isPlaying || sons[1].isPlaying);
		Assert.True(Mostra("hands2") && Esconde("handsSaber") && Esconde("handsRing"));
		Jogo.Segura(0.02f, KeyCode.Alpha2);
		Assert.True(PlayerConfigs.lightSaberOn);
		Assert.True(Esconde("hands2") && Mostra("handsSaber"));
		// A key for the mode already on does nothing: the camera's sound is left as it is.
		camera.audio.Play();
		Jogo.Segura(0.02f, KeyCode.Alpha2);
		Assert.True(camera.audio.isPlaying);
	}

	[Fact]
	public void ModeKeysIgnoreAnItemNotCollectedAndEquipaIgnoresOtherValues()
	{
		Jogo.Carrega("labirinto");
		// Without the collected flags, keys 2 and 3 change nothing.
		Jogo.Segura(0.02f, KeyCode.Alpha2);
		Jogo.Segura(0.02f, KeyCode.Alpha3);
		Assert.True(PlayerConfigs.fireOn);
		Assert.False(PlayerConfigs.lightSaberOn || PlayerConfigs.ringOn);
		Assert.Equal("Player", Jogo.Jogador.tag);
		((PlayerConfigs)Jogo.Jogador.GetComponent(typeof(PlayerConfigs))).Equipa(4);
		Assert.True(PlayerConfigs.fireOn);
		Assert.False(PlayerConfigs.lightSaberOn || PlayerConfigs.ringOn);
		Assert.True(Mostra("hands2") && Esconde("handsSaber") && Esconde("handsRing"));
	}

	[Fact]
	public void SaberSwingsDefendsAndRunsOnlyWhileOn()
	{
		Jogo.Carrega("labirinto");
		Animation sabre = Jogo.Jogador.Find("handsSaber").animation;
		AudioSource[] sons = Jogo.Jogador.Find("handsSaber").GetComponents(typeof(AudioSource)).Cast<AudioSource>().ToArray();
		// Before the saber is on, a left click leaves the saber clip unset.
		Jogo.Segura(0.02f, KeyCode.Mouse0);
		Assert.Null(sabre.Clip);
		// Setting the collected flag lets key 2 switch to the saber without walking to a pickup.
		PlayerConfigs.lightSaberCollected = true;
		Jogo.Segura(0.02f, KeyCode.Alpha2);
		Jogo.Segura(0.02f, KeyCode.Mouse0);
		// A click swings: the Ataque clip and the third sound.
		Assert.Equal("Ataque", sabre.Clip);
		Assert.True(sons[2].isPlaying);
		Engine.Run(1f);
		// A held right button defends with AtaqueEspecial; held longer, the clip ends.
		Jogo.Segura(0.5f, KeyCode.Mouse1);
		Assert.True(HandsMoveSaber.defendendo);
		Assert.Equal("AtaqueEspecial", sabre.Clip);
		Jogo.Segura(0.6f, KeyCode.Mouse1);
		Assert.False(sabre.isPlaying);
		Jogo.Segura(0.1f, KeyCode.D);
		// Moving plays Run and ends the defence.
		Assert.Equal("Run", sabre.Clip);
		Assert.False(HandsMoveSaber.defendendo);
		Jogo.Segura(0.02f, KeyCode.Alpha1);
		Assert.False(sons[0].isPlaying || sons[1].isPlaying);
		Engine.Run(1f);
		sons[2].Stop();
		// Back in fire mode, a click neither swings the saber nor plays its swing sound.
		Jogo.Segura(0.02f, KeyCode.Mouse0);
		Assert.Null(sabre.Clip);
		Assert.False(sons[2].isPlaying);
	}

	[Fact]
	public void RingMakesThePlayerAGhostUntilKeyOne()
	{
		Jogo.Carrega("labirinto", 9);
		GameObject coleta = Jogo.Acha("RingCollect(Clone)");
		Transform anel = Jogo.Jogador.Find("handsRing");
		// The arm's colour before the ring is kept so its return can be checked.
		Color original = anel.Find("ArmRing1").renderer.material.color;
		Jogo.Encosta(coleta.transform);
		Assert.False(coleta.activeSelf);
		// The ring sets the Ghost tag and isGhost and plays ColocaAnel; a second later the fire
		// light is off, the ambient light is blue, both arms are pale at alpha 0.4, and the aura
		// and sound play.
		Assert.Equal("Ghost", Jogo.Jogador.tag);
		Assert.True(SceneManagerScript.isGhost);
		Assert.Equal("ColocaAnel", anel.animation.Clip);
		Engine.Run(1f);
		Assert.Equal(0f, Jogo.Jogador.Find("LuzFogo").light.intensity);
		Assert.Equal(new Color(0.3f, 0.3f, 0.99f), RenderSettings.ambientLight);
		Assert.Equal(new Color(0.8f, 0.8f, 0.8f, 0.4f), anel.Find("ArmRing1").renderer.material.color);
		Assert.Equal(new Color(0.8f, 0.8f, 0.8f, 0.4f), anel.Find("ArmRing2").renderer.material.color);
		Assert.True(anel.Find("RingAurea").particleSystem.isPlaying);
		Assert.True(anel.audio.isPlaying);
		// Key 1 undoes each of these, restoring the saved arm colour and a black ambient light.
		Jogo.Segura(0.02f, KeyCode.Alpha1);
		Assert.Equal("Player", Jogo.Jogador.tag);
		Assert.False(SceneManagerScript.isGhost);
		Assert.Equal(new Color(0f, 0f, 0f), RenderSettings.ambientLight);
		Assert.Equal(original, anel.Find("ArmRing1").renderer.material.color);
		Assert.Equal(original, anel.Find("ArmRing2").renderer.material.color);
		Assert.False(anel.Find("RingAurea").particleSystem.isPlaying);
		Assert.False(anel.audio.isPlaying);
	}
}
