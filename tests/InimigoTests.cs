/*
 * Loads the level named labirinto and checks the ChestEnemy clone: it opens when the player first
 * comes near and then moves, it punches a player who touches it while it moves and throws that
 * player along its front, and only a saber swung with Mouse0 kills it, with its death sound
 * running for about five seconds.
 */
using UnityEngine;
using Xunit;

/// <summary>The chest enemy: waking, its punch and its death by the saber.</summary>
public class InimigoTests
{
	private static Transform Bau
	{
		get { return Jogo.Acha("ChestEnemy(Clone)").transform; }
	}

	/// <summary>Its front, toward its parent cell, where its punch reaches.</summary>
	private static Vector3 Frente
	{
		// The chest's local -z, turned by its world rotation.
		get { return Bau.rotation * new Vector3(0f, 0f, -1f); }
	}

	/// <summary>Puts the player that far in front of it and walks it back toward the chest for that long.</summary>
	private static void Vem(float distancia, float segundos)
	{
		Jogo.Jogador.position = new Vector3(Bau.position.x, 1.5f, Bau.position.z) + Frente * distancia;
		Engine.Frame();
		// The key is chosen by the axis Frente mostly lies along, so the walk heads back against
		// Frente, toward the chest.
		Jogo.Segura(segundos, Frente.x > 0.5f ? KeyCode.A : Frente.x < -0.5f ? KeyCode.D : Frente.z > 0.5f ? KeyCode.S : KeyCode.W);
	}

	private static AudioSource Som(int indice)
	{
		// Index 1 plays when it opens, 0 with the killing punch and 2 when it dies, as the tests
		// below check.
		return (AudioSource)ChestEnemy.sons[indice];
	}

	[Fact]
	public void WakesOnTheFirstTouchAndThenKeepsMoving()
	{
		Jogo.Carrega("labirinto", 7);
		Engine.Frame();
		Assert.Equal("Fechado", Bau.animation.Clip);
		Engine.Run(1f);
		Vem(4f, 0.8f);
		Assert.Equal("Abre", Bau.animation.Clip);
		Assert.True(Som(1).isPlaying);
		Engine.Run(1f);
		Assert.Equal("Move", Bau.animation.Clip);
		Engine.Run(1.5f);
		Assert.Equal("Move", Bau.animation.Clip);
	}

	[Fact]
	public void AttacksATouchWhileMovingAndItsPunchKillsThePlayer()
	{
		Jogo.Carrega("labirinto", 7);
		Vem(4f, 0.8f);
		Engine.Run(1.1f);
		Vem(1.5f, 0.1f);
		Assert.Equal("Ataque", Bau.animation.Clip);
		Assert.False(PlayerMoves.morto);
		Vem(4f, 0.3f);
		Assert.True(PlayerMoves.morto);
		Assert.True(Som(0).isPlaying);
		Assert.Equal(Frente * 10f, PlayerMoves.direcaoVoa);
		Vector3 antes = Jogo.Jogador.position;
		Engine.Run(0.5f);
		// The throw is Frente times 10 per second, so half a second moves the player by Frente
		// times 5.
		Assert.True(Vector3.Distance(antes + Frente * 5f, Jogo.Jogador.position) < 1e-3f);
	}

	[Fact]
	public void DiesToASwingingSaberOnly()
	{
		Jogo.Carrega("labirinto", 7);
		PlayerConfigs.lightSaberCollected = true;
		Jogo.Segura(0.02f, KeyCode.Alpha2);
		Jogo.Encosta(Bau);
		Engine.Run(1.1f);
		Jogo.Jogador.position = Bau.position + new Vector3(0f, 0.9145f, -2.4f);
		Engine.Frame();
		Jogo.Segura(0.1f, KeyCode.W);
		Assert.Equal(1, ChestEnemy.estado);
		Jogo.Segura(0.1f, KeyCode.S);
		// Only this walk, with Mouse0 held, kills it; the plain W walk just before left estado at
		// 1.
		Jogo.Segura(0.1f, KeyCode.W, KeyCode.Mouse0);
		Assert.Equal("Morre", Bau.animation.Clip);
		Assert.False(Som(1).isPlaying);
		Assert.True(Som(2).isPlaying);
		// The death sound still plays at 4.9 seconds and has stopped by 5.
		Engine.Run(4.9f);
		Assert.True(Som(2).isPlaying);
		Engine.Run(0.1f);
		Assert.False(Som(2).isPlaying);
	}
}
