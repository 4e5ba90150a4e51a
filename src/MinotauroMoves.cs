/*
 * Drives a grid-walking monster: after a delay it drops into the maze, lands, then steps one cell
 * at a time, either to a random neighbour or along the trail of cells the player has walked,
 * following the trail more often as time passes. Update runs the per-frame states (falling, hit
 * reaction, puzzlement, walking plus attack check) and ray-based sight, while timed Invoke calls
 * start each step, raise the chase chance, and play footsteps and roars. Positions are matched to
 * cell records from the scene manager's arvore list, whose indices 5 and 6 are grid coordinates
 * and 1 to 4 are neighbour indices, with -1 meaning none. Nearly all state sits in static fields,
 * so every instance and other classes share one copy. Trigger contacts handle saber hits, killing
 * the player, landing on floor or chest, and ghosts.
 */
using UnityEngine;
using UnityScript.Lang;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class MinotauroMoves : MonoBehaviour
{
	/// <summary>
	/// True while a one-cell step from start to end is in progress; IniciaMovimento starts no new
	/// step until Movimenta clears it on arrival.
	/// </summary>
	[System.NonSerialized]
	public static bool andando;
	/// <summary>
	/// Step direction: 0 is -x, 1 is -z, 2 is +x, 3 is +z, and -1 means stay put; the same codes
	/// drive speed, end, facing and the sight ray.
	/// </summary>
	[System.NonSerialized]
	public static int direction;
	[System.NonSerialized]
	public static Vector3 start;
	[System.NonSerialized]
	public static Vector3 end;
	[System.NonSerialized]
	public static Vector3 speed;
	/// <summary>
	/// Count of non-player ray results that ends an alert; Visao casts 28 rays a frame, so with no
	/// sighting 20000 lasts about 714 frames.
	/// </summary>
	[System.NonSerialized]
	public static int tempoFimAlerta = 20000;
	/// <summary>
	/// Cell edge length from the scene manager, kept as object and read through Unidade.
	/// </summary>
	[System.NonSerialized]
	public static object unidade;

	[System.NonSerialized]
	public static Array arvore;

	/// <summary>
	/// Holds one slot: a seven-field copy of the cell record under the monster, set by
	/// EncontraPosicaoAtual and read by Vizinho.
	/// </summary>
	[System.NonSerialized]
	public static Array posicaoAtual;

	/// <summary>
	/// Player trail; entries 0 and 1 are compared with the cell's grid coordinates 5 and 6.
	/// </summary>
	[System.NonSerialized]
	public static Array playerMoves;

	[System.NonSerialized]
	public static bool alerta;

	/// <summary>
	/// Chance in ten, rising from 4 to 9, that an unalerted step follows the player trail instead
	/// of a random neighbour.
	/// </summary>
	[System.NonSerialized]
	public static int chanceEncontrar;

	[System.NonSerialized]
	public static int tempoAlerta;

	[System.NonSerialized]
	public static bool berserk;

	[System.NonSerialized]
	public static Vector3 raycastVector;

	[System.NonSerialized]
	public static int timer;

	/// <summary>
	/// Divisor of the seconds count for the next difficulty rise; Tempo multiplies it by 2.5 each
	/// time.
	/// </summary>
	[System.NonSerialized]
	public static int tempoDificil;

	[System.NonSerialized]
	public static AudioSource stompSound;

	[System.NonSerialized]
	public static AudioSource alertRoar;

	[System.NonSerialized]
	public static AudioSource bloodyPunchSound;

	[System.NonSerialized]
	public static AudioSource hitSound;

	[System.NonSerialized]
	public static AudioSource fallSound;

	[System.NonSerialized]
	public static AudioSource dieSound;

	[System.NonSerialized]
	public static AudioSource duvidaSom;

	/// <summary>
	/// All AudioSources on the object in component order; Start picks fixed indices, so that order
	/// must match.
	/// </summary>
	[System.NonSerialized]
	public static Array sons = new Array();

	public float baseSpeed;

	public Transform sceneManager;

	public Transform player;

	public Transform poeira;

	public Transform blood;

	[System.NonSerialized]
	public static float distanciaAtaque;

	[System.NonSerialized]
	public static bool atacando;

	[System.NonSerialized]
	public static bool caindo;

	[System.NonSerialized]
	public static bool apanhando;

	[System.NonSerialized]
	public static bool duvida;

	/// <summary>
	/// Three attack hits kill; Update and OnTriggerEnter do nothing once it reaches zero.
	/// </summary>
	[System.NonSerialized]
	public static int hp;

	/// <summary>
	/// Set on the first floor landing so further floor contacts while falling don't restart the
	/// landing.
	/// </summary>
	[System.NonSerialized]
	public static bool aterrisado;

	/// <summary>
	/// Walking height restored after landing, since Cai keeps lowering the body during the landing
	/// pause.
	/// </summary>
	[System.NonSerialized]
	public static float alturaY = 0.4651f;
	public MinotauroMoves()
	{
		this.baseSpeed = 1.0f;
	}
	private static float Unidade()
	{
		return System.Convert.ToSingle(unidade);
	}
	private static float Valor(object lista, int indice)
	{
		return System.Convert.ToSingle(((IList)lista)[indice]);
	}
	/// <summary>
	/// World coordinate of a cell centre from its grid index: with unidade 4 and index 2, 2*4 + 4/2
	/// = 10.
	/// </summary>
	private static float CentroCelula(object bloco, int indice)
	{
		return Valor(bloco, indice) * Unidade() + Unidade() / 2f;
	}
	/// <summary>
	/// Reads neighbour slot 1 to 4 of the current cell as an arvore index; -1 means no neighbour
	/// there. Throws if posicaoAtual[0] is still null.
	/// </summary>
	private static int Vizinho(int indice)
	{
		return System.Convert.ToInt32(((IList)posicaoAtual[0])[indice]);
	}
	public virtual void Start()
	{
		posicaoAtual = new Array(1);
		playerMoves = new Array();
		// Needs at least ten AudioSources in this order: 0 stomp, 1 alert roar, 2 and 3 random
		// roars, 5 punch, 6 fall, 7 death, 8 hit, 9 puzzled.
		sons = this.GetComponents(typeof(AudioSource));
		stompSound = ((AudioSource)sons[0]);
		alertRoar = ((AudioSource)sons[1]);
		dieSound = ((AudioSource)sons[7]);
		hitSound = ((AudioSource)sons[8]);
		fallSound = ((AudioSource)sons[6]);
		bloodyPunchSound = ((AudioSource)sons[5]);
		duvidaSom = ((AudioSource)sons[9]);
		andando = false;
		alerta = false;
		berserk = false;
		caindo = false;
		apanhando = false;
		aterrisado = false;
		duvida = false;
		hp = 3;
		raycastVector = Vector3.right;
		chanceEncontrar = 4;
		tempoAlerta = 0;
		timer = 0;
		tempoDificil = 15;
		atacando = false;
		distanciaAtaque = 5.0f;
		arvore = new Array();
		arvore = ((SceneManagerScript) this.sceneManager.GetComponent(typeof(SceneManagerScript))).getArvore();
		unidade = ((SceneManagerScript) this.sceneManager.GetComponent(typeof(SceneManagerScript))).getUnidade();
		// The monster stays idle until PosicaoInicial drops it 15 seconds later.
		Invoke("PosicaoInicial", 15);
	}
	/// <summary>
	/// Hit and puzzled states freeze movement until their animation ends; sight runs in every
	/// living state, falling included.
	/// </summary>
	public virtual void Update()
	{
		if(hp > 0)
		{
			if(!caindo)
			{
				if(apanhando)
				{
					if(!this.animation.IsPlaying("Apanha"))
					{
						apanhando = false;
					}
				}
				else if(duvida)
				{
					if(!this.animation.IsPlaying("Duvida"))
					{
						duvida = false;
					}
				}
				else
				{
					Movimenta();
					VerificaAtaque();
				}
			}
			else
			{
				Cai();
			}
			Visao();
		}
	}
	public virtual void OnTriggerEnter(Collider other)
	{
		if(hp > 0)
		{
			if(other.gameObject.tag == "LightSaber")
			{
				// The saber's great-grandparent carries HandsMoveSaber; contact while it defends
				// only staggers, while its Ataque animation plays it also bleeds and costs one hp.
				if(((HandsMoveSaber) other.transform.parent.parent.parent.GetComponent(typeof(HandsMoveSaber))).GetDefendendo() || other.transform.parent.parent.parent.animation.IsPlaying("Ataque"))
				{
					apanhando = true;
					if(other.transform.parent.parent.parent.animation.IsPlaying("Ataque"))
					{
						Transform bloodspawn = null;
						var bloodrotation = new Quaternion();
						bloodrotation = Quaternion.AngleAxis(90, new Vector3(0, 0, 1));
						bloodspawn = (Transform)Instantiate(blood, this.transform.position, bloodrotation);
						bloodspawn.transform.parent = this.transform;
						bloodspawn = (Transform)Instantiate(blood,new Vector3(this.transform.position.x, this.transform.position.y + 1,this.transform.position.z), this.transform.rotation);
						bloodspawn.transform.parent = this.transform;
						bloodrotation = Quaternion.AngleAxis(45, new Vector3(0, 0, 1));
						bloodspawn = (Transform)Instantiate(blood, this.transform.position, bloodrotation);
						bloodspawn.transform.parent = this.transform;
						hitSound.Play();
						hp--;
					}
					if(hp <= 0)
					{
						this.animation.Play("Morre");
						// Stops every pending Invoke on this component, so stepping, timers,
						// footsteps and roars all end with death.
						CancelInvoke();
						dieSound.Play();
					}
					else
						this.animation.Play("Apanha");
					return;
				}
			}

			if(other.gameObject.tag == "Player")
			{
				if(!apanhando)
				{
					// Stays zero when direction is -1, so the player is not pushed.
					var vetor = new Vector3();
					// Knockback pushes the player the way the monster was going, at five times
					// base speed.
					if(direction == 0)
						vetor = new Vector3(-baseSpeed*5, 0, 0);
					else if(direction == 1)
						vetor = new Vector3(0,0,-baseSpeed*5);
					else if(direction == 2)
						vetor = new Vector3(baseSpeed*5,0,0);
					else if(direction == 3)
						vetor = new Vector3(0,0,baseSpeed*5);
					
					((PlayerMoves) player.transform.GetComponent(typeof(PlayerMoves))).SetDirecaoVoa(vetor);
					bloodyPunchSound.Play();
					((PlayerMoves) other.GetComponent("PlayerMoves")).Morre();
				}
			}
			else if(other.gameObject.tag == "Chest")
			{
				// Chest landing ends in GoBerserk instead of StartWalking and has no aterrisado
				// guard; the chest is deactivated so it can't trigger again.
				if(caindo)
				{
					
					this.animation.Play("Aterrisa");		
					Invoke("GoBerserk", 2);
					Instantiate(poeira, new Vector3(this.transform.position.x, 0.5f,
						this.transform.position.z), Quaternion.AngleAxis(270, Vector3.right));
					fallSound.Play();
					other.gameObject.SetActive(false);
				}
			}
			else if (other.gameObject.tag == "Piso")
			{
				// aterrisado is reset only in Start, so only the first floor landing starts
				// walking.
				if(caindo && !aterrisado)
				{
					aterrisado = true;
					this.animation.Play("Aterrisa");
					Instantiate(poeira, new Vector3(this.transform.position.x, 0.5f,
						this.transform.position.z), Quaternion.AngleAxis(270, Vector3.right));
					fallSound.Play();
					Invoke("StartWalking", 2);
				}
			}
			else if(other.gameObject.tag == "Ghost")
			{
				// Update then skips movement until the Duvida animation ends.
				duvida = true;
				this.animation.Play("Duvida");
				duvidaSom.Play();
			}
		}
	}
	/// <summary>
	/// Runs once a second from StartWalking. From 15: at second 15 chance becomes 5 and divisor 37
	/// (37.5 truncated), at 37 chance 6 and 92, at 92 chance 7 and 230, at 230 chance 8 and 575, at
	/// 575 chance 9, after which it stops rising.
	/// </summary>
	public virtual void Tempo ()
	{
		timer++;
		if(chanceEncontrar < 9 && timer % tempoDificil == 0)
		{
			chanceEncontrar++;
			tempoDificil = (int)(tempoDificil * 2.5f);
		}
	}
	public virtual bool GetApanhando()
	{
		return apanhando;
	}
	/// <summary>
	/// Casts a 7 by 4 grid of parallel rays ahead: lateral offsets -1.5 to 1.5 in steps of 0.5
	/// across the facing axis, at world heights 1 to 2.5. A ray hitting the player refreshes the
	/// alert; every other ray while alert counts tempoAlerta down, clearing the alert at zero.
	/// Berserk skips sight, so its alert never times out.
	/// </summary>
	public virtual void Visao()
	{
		if(!berserk)
		{
			var hit = new RaycastHit();
			var i = default(float);
			var j = default(float);
			float a = 0, b = 0;
			for(j = -1.5f; j < 1.6f; j+=0.5f)
			{
				// Facing along x, the offset goes on z, otherwise on x.
				if(raycastVector.x != 0)
					b = j;
				else
					a = j;
				for(i = 1f; i < 3; i+=0.5f)
				{
					if(Physics.Raycast(new Vector3(this.transform.position.x + a,i,this.transform.position.z + b),raycastVector, out hit))
					{
						if(hit.collider.tag == "Player")
						{
							if(!alerta)
								alertRoar.Play();
							tempoAlerta = tempoFimAlerta;
							alerta = true;
						}
						else
						{
							if(alerta)
							{
								tempoAlerta--;
								if(tempoAlerta == 0)
									alerta = false;
							}
						}
					}
					else if(alerta)
					{
						tempoAlerta--;
						if(tempoAlerta == 0)
							alerta = false;
					}
				}
			}
		}
	}
	/// <summary>
	/// Compares the exact world x and z with each cell centre; this works because Movimenta snaps
	/// to end, which lies on cell centres. With no match posicaoAtual keeps its old record.
	/// </summary>
	public virtual void EncontraPosicaoAtual()
	{
		object bloco = null;
		var enumerador = (arvore).GetEnumerator();
		while(enumerador.MoveNext())
		{
			bloco = enumerador.Current;
			if((this.transform.position.x == CentroCelula(bloco, 5)) && ((this.transform.position.z == CentroCelula(bloco, 6))))
			{
				IList celula = (IList)bloco;
				posicaoAtual[0] = new object[] {(celula[0]),(celula[1]),(celula[2]),(celula[3]),(celula[4]),(celula[5]),(celula[6])};
				break;
			}
		}
	}
	/// <summary>
	/// Called every 0.05 s and does nothing mid-step or while falling. With chanceEncontrar 4,
	/// Random.Range(0, 10) gives 0 to 9, so 4 of 10 values follow the trail. Direction -1 leaves
	/// andando false, so the next call retries.
	/// </summary>
	public virtual void IniciaMovimento()
	{
		var i = default(int);
		if(!andando && !caindo)
		{
			start = this.transform.position;
			if(alerta)
			{
				EncontraDirecaoPlayer();
			}
			else
			{
				i = UnityEngine.Random.Range(0, 10);
				if(i < chanceEncontrar)
					EncontraDirecaoPlayer();
				else
					EncontraDirecaoAleatoria();
			}
			SetaVariaveisDirecao();
			if(direction != -1)
				andando = true;
		}
	}
	/// <summary>
	/// Sets velocity, a target one cell away, facing and sight ray for the chosen direction; -1
	/// matches no branch and leaves them as they were.
	/// </summary>
	public virtual void SetaVariaveisDirecao()
	{
		if(direction == 0)
		{
			speed = new Vector3(-this.baseSpeed, 0, 0);
			end = new Vector3((start.x - Unidade()), start.y, start.z);
			this.transform.rotation = Quaternion.AngleAxis(180,Vector3.up);
			raycastVector = new Vector3(-1,0,0);
		}
		else if(direction == 1)
		{
			speed = new Vector3(0, 0, -this.baseSpeed);
			end = new Vector3(start.x, start.y, (start.z - Unidade()));
			this.transform.rotation = Quaternion.AngleAxis(90,Vector3.up);
			raycastVector = new Vector3(0,0,-1);
		}
		else if(direction == 2)
		{
			speed = new Vector3(this.baseSpeed, 0, 0);
			end = new Vector3((start.x + Unidade()), start.y, start.z);
			this.transform.rotation = Quaternion.AngleAxis(0,Vector3.up);
			raycastVector = new Vector3(1,0,0);
		}
		else if(direction == 3)
		{
			speed = new Vector3(0, 0, this.baseSpeed);
			end = new Vector3(start.x, start.y, (start.z + Unidade()));
			this.transform.rotation = Quaternion.AngleAxis(270,Vector3.up);
			raycastVector = new Vector3(0,0,1);
		}
	}
	/// <summary>
	/// Plays Ataque or Walk every frame, even between steps. Overshoot along the travel axis is
	/// snapped to end, keeping positions on exact cell centres; with unidade 4 and baseSpeed 1 a
	/// step lasts 4 seconds.
	/// </summary>
	public virtual void Movimenta()
	{
		if(atacando)
			this.animation.Play("Ataque");
		else
			this.animation.Play("Walk");
		if(andando)
		{
			this.transform.Translate(speed * Time.deltaTime, Space.World);
			if(direction == 0)
			{
				if(this.transform.position.x <= end.x)
				{
					this.transform.position = end;
					andando = false;
				}
			}
			else if(direction == 1)
			{
				if(this.transform.position.z <= end.z)
				{
					this.transform.position = end;
					andando = false;
				}
			}
			else if(direction == 2)
			{
				if(this.transform.position.x >= end.x)
				{
					this.transform.position = end;
					andando = false;
				}
			}
			else if(direction == 3)
			{
				if(this.transform.position.z >= end.z)
				{
					this.transform.position = end;
					andando = false;
				}
			}
		}
	}
	/// <summary>
	/// Drops at 20 units a second and holds at y -0.5; landing triggers fire on the way down, and
	/// StartWalking or GoBerserk later lift it to alturaY.
	/// </summary>
	public virtual void Cai()
	{
		if(this.transform.position.y <= -0.5f)
		{
			var posicao = this.transform.position;
			posicao.y = -0.5f;
			this.transform.position = posicao;
		}
		else
		{
			this.transform.Translate(new Vector3(0,-20,0) * Time.deltaTime, Space.World);
		}
	}
	/// <summary>
	/// Turns each existing neighbour into the direction towards its centre, testing x before z.
	/// Then starts at a random slot and takes the first filled one, wrapping round; slots [-1, 2,
	/// -1, -1] give 2 from any start. With no neighbours aux comes back to its start and direction
	/// is -1.
	/// </summary>
	public virtual void EncontraDirecaoAleatoria()
	{
		EncontraPosicaoAtual();
		var i = default(int);
		var arraydirecao = new [] {-1,-1,-1,-1};
		var aux = UnityEngine.Random.Range(0, 4);
		if (Vizinho(1) != (-1))
		{
			if (start.x > CentroCelula(arvore[Vizinho(1)], 5))
			{
				arraydirecao[0] = 0;
			}
			else if (start.x < CentroCelula(arvore[Vizinho(1)], 5))
			{
				arraydirecao[0] = 2;
			}
			else if (start.z > CentroCelula(arvore[Vizinho(1)], 6))
			{
				arraydirecao[0] = 1;
			}
			else if (start.z < CentroCelula(arvore[Vizinho(1)], 6))
			{
				arraydirecao[0] = 3;
			}
		}
		if (Vizinho(2) != (-1))
		{
			if (start.x > CentroCelula(arvore[Vizinho(2)], 5))
			{
				arraydirecao[1] = 0;
			}
			else if (start.x < CentroCelula(arvore[Vizinho(2)], 5))
			{
				arraydirecao[1] = 2;
			}
			else if (start.z > CentroCelula(arvore[Vizinho(2)], 6))
			{
				arraydirecao[1] = 1;
			}
			else if (start.z < CentroCelula(arvore[Vizinho(2)], 6))
			{
				arraydirecao[1] = 3;
			}
		}
		if (Vizinho(3) != (-1))
		{
			if (start.x > CentroCelula(arvore[Vizinho(3)], 5))
			{
				arraydirecao[2] = 0;
			}
			else if (start.x < CentroCelula(arvore[Vizinho(3)], 5))
			{
				arraydirecao[2] = 2;
			}
			else if (start.z > CentroCelula(arvore[Vizinho(3)], 6))
			{
				arraydirecao[2] = 1;
			}
			else if (start.z < CentroCelula(arvore[Vizinho(3)], 6))
			{
				arraydirecao[2] = 3;
			}
		}
		if (Vizinho(4) != (-1))
		{
			if (start.x > CentroCelula(arvore[Vizinho(4)], 5))
			{
				arraydirecao[3] = 0;
			}
			else if (start.x < CentroCelula(arvore[Vizinho(4)], 5))
			{
				arraydirecao[3] = 2;
			}
			else if (start.z > CentroCelula(arvore[Vizinho(4)], 6))
			{
				arraydirecao[3] = 1;
			}
			else if (start.z < CentroCelula(arvore[Vizinho(4)], 6))
			{
				arraydirecao[3] = 3;
			}
		}
		for (i = 0; i < 4; i += 1)
		{
			if (arraydirecao[aux] != -1)
			{
				break;
			}
			aux++;
			if (aux == 4)
				aux = 0;
		}
		direction = arraydirecao[aux];
	}
	/// <summary>
	/// Finds the current cell on the player trail and heads for the next entry; the last match
	/// wins, since the loop doesn't break. A match on the final entry gives -1, so the monster
	/// waits. Off the trail it heads to neighbour slot 1; if that is -1 too, direction keeps its
	/// last value.
	/// </summary>
	public virtual void EncontraDirecaoPlayer()
	{
		var i = default(int);
		var aux = false;
		EncontraPosicaoAtual();
		playerMoves = ((PlayerMoves) player.transform.GetComponent(typeof(PlayerMoves))).getPercurso();
		for (i = 0; i < playerMoves.Count; i++)
		{
			if (Valor(playerMoves[i], 0) == Valor(posicaoAtual[0], 5) && Valor(playerMoves[i], 1) == Valor(posicaoAtual[0], 6))
			{
				if (i == playerMoves.Count - 1)
					direction = -1;
				else if (Valor(playerMoves[i + 1], 0) > Valor(playerMoves[i], 0))
					direction = 2;
				else if (Valor(playerMoves[i + 1], 0) < Valor(playerMoves[i], 0))
					direction = 0;
				else if (Valor(playerMoves[i + 1], 1) > Valor(playerMoves[i], 1))
					direction = 3;
				else if (Valor(playerMoves[i + 1], 1) < Valor(playerMoves[i], 1))
					direction = 1;
				aux = true;
			}
		}
		if (aux == false && (Vizinho(1) != (-1)))
		{
			if (start.x > CentroCelula(arvore[Vizinho(1)], 5))
			{
				direction = 0;
			}
			else if (start.x < CentroCelula(arvore[Vizinho(1)], 5))
			{
				direction = 2;
			}
			else if (start.z > CentroCelula(arvore[Vizinho(1)], 6))
			{
				direction = 1;
			}
			else if (start.z < CentroCelula(arvore[Vizinho(1)], 6))
			{
				direction = 3;
			}
		}
	}
	/// <summary>
	/// Footstep every 0.8 s, silent while falling, hit or puzzled.
	/// </summary>
	public virtual void Stomp()
	{
		if(!caindo && !apanhando && !duvida)
			stompSound.Play();
	}
	public virtual void RandomRoar()
	{
		var aux = UnityEngine.Random.Range(2, 4);
		((AudioSource)sons[aux]).Play();
		aux = UnityEngine.Random.Range(8, 30);
		// Reschedules itself every 8 to 29 seconds, in place of a roar still pending, so one chain
		// runs however often it is called; Random.Range with ints excludes the upper bound, so the
		// roar is sons 2 or 3.
		CancelInvoke("RandomRoar");
		Invoke("RandomRoar", aux);
	}
	/// <summary>
	/// Attack zone is a square: both |dx| and |dz| under distanciaAtaque (5), so dx 4 with dz 4.9
	/// attacks and dx 5 doesn't. Only an alerted monster attacks.
	/// </summary>
	public virtual void VerificaAtaque()
	{
		if(alerta)
		{
			var distanciax = this.transform.position.x - player.transform.position.x;
			var distanciaz = this.transform.position.z - player.transform.position.z;

			if(distanciax < 0)
				distanciax *= -1;
			if(distanciaz < 0)
				distanciaz *= -1;
			
			if(distanciax < distanciaAtaque && distanciaz < distanciaAtaque)
	   			atacando = true;
			else
				atacando = false;
		}
		else
			atacando = false;
	}
	/// <summary>
	/// First drop, 15 s after Start: from height 30 over the centre of grid cell 0,0 (unidade/2 on
	/// x and z), falling until a Piso trigger starts walking.
	/// </summary>
	public virtual void PosicaoInicial()
	{
		caindo = true;
		andando = false;
		this.animation.Play("Cai");
		this.transform.position = new Vector3(Unidade()/2f,30,Unidade()/2f);
		this.transform.rotation = Quaternion.AngleAxis(0,Vector3.up);
		// The height is still 30 here, but only x and z are matched.
		EncontraPosicaoAtual();		
		RandomRoar();
	}
	/// <summary>
	/// Starts the repeating timers; from here IniciaMovimento every 0.05 s drives all steps.
	/// </summary>
	public virtual void StartWalking()
	{
		var posicao = this.transform.position;
		posicao.y = alturaY;
		this.transform.position = posicao;
		EncontraPosicaoAtual();	
		caindo = false;
		InvokeRepeating("IniciaMovimento", 0, 0.05f);
		InvokeRepeating("Tempo", 1, 1);
		InvokeRepeating("Stomp", 0.5f, 0.8f);
		Invoke("RandomRoar", 10);
	}
	/// <summary>
	/// Alert and berserk are set only when the scene manager reports no ghost; otherwise only the
	/// roar and timer reset happen, and falling ends either way.
	/// </summary>
	public virtual void GoBerserk()
	{
		var posicao = this.transform.position;
		posicao.y = alturaY;
		this.transform.position = posicao;
		alertRoar.Play();
		tempoAlerta = tempoFimAlerta;
		if(!((SceneManagerScript) this.sceneManager.GetComponent(typeof(SceneManagerScript))).getIsGhost())
		{
			alerta = true;
			berserk = true;
		}
		caindo = false;
	}
	/// <summary>
	/// Restarts the fall at the given position, facing its y angle plus 90, and restarts the roar
	/// chain.
	/// </summary>
	public virtual void StartChase(Vector3 posicaoBau, Vector3 bauRotation)
	{
		caindo = true;
		andando = false;
		this.animation.Play("Cai");
		this.transform.position = posicaoBau;
		this.transform.rotation = Quaternion.AngleAxis(bauRotation.y + 90, Vector3.up);
		EncontraPosicaoAtual();
		RandomRoar();
	}
}
