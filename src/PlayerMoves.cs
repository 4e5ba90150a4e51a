/*
 * Tracks the player's grid cell and a trail of visited cells, handles chest, portal, fire and
 * limbo triggers, and plays a death sequence. Its state lives in static fields that all instances
 * share and that Start resets, and Start also reads the cell size from the scene manager. While
 * the player is not flying, Update converts the world position into a cell each frame. Morre sets
 * morto and voando, after which Update drifts and spins the body until a trigger lands it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class PlayerMoves : MonoBehaviour
{
	/// <summary>
	/// The left-click chest check is strict, so a distance of exactly 2.5 does not count.
	/// </summary>
	[NonSerialized()]
	public static float minDistance = 2.5f;

	[NonSerialized()]
	public static Array posicaoPassada;

	[NonSerialized()]
	public static Array posicaoAtual;

	[NonSerialized()]
	public static object unidade;

	/// <summary>
	/// Holds [x, z] cells and is used as a stack: entering a new cell pushes it, and stepping back
	/// into the previous cell pops the latest one.
	/// </summary>
	[NonSerialized()]
	public static Array percurso;

	[NonSerialized()]
	public static bool morto;

	[NonSerialized()]
	public static bool voando;

	[NonSerialized()]
	public static Vector3 direcaoVoa;

	[NonSerialized()]
	public static Vector3 rodaVector;

	public Transform blood;

	public Transform sceneManager;

	public virtual void Start()
	{
		PlayerMoves.posicaoPassada = new Array(1);
		PlayerMoves.posicaoAtual = new Array(1);
		PlayerMoves.percurso = new Array();
		PlayerMoves.morto = false;
		PlayerMoves.voando = false;
		// Sets the spin rate per axis in degrees per second, with each value drawn from 0 to 179
		// because the integer overload of Random.Range excludes its maximum.
		PlayerMoves.rodaVector = new Vector3(UnityEngine.Random.Range(0, 180), UnityEngine.Random.Range(0, 180), UnityEngine.Random.Range(0, 180));
		PlayerMoves.posicaoPassada[0] = new int[2];
		PlayerMoves.posicaoAtual[0] = new int[2];
		// The trail starts with cell [0, 0], so Count is 1 and the first cell change always
		// pushes.
		PlayerMoves.percurso.push(PlayerMoves.posicaoAtual[0]);
		PlayerMoves.unidade = ((SceneManagerScript)this.sceneManager.GetComponent(typeof(SceneManagerScript))).getUnidade();
	}

	public virtual void Update()
	{
		if (!PlayerMoves.voando)
		{
			float restoX = this.transform.position.x;
			float restoZ = this.transform.position.z;
			bool fimX = false;
			bool fimZ = false;
			int celulaX = 0;
			int celulaZ = 0;
			PlayerMoves.posicaoPassada[0] = new object[]
			{
				RuntimeServices.GetSlice(PlayerMoves.posicaoAtual[0], string.Empty, new object[]
				{
					0
				}),
				RuntimeServices.GetSlice(PlayerMoves.posicaoAtual[0], string.Empty, new object[]
				{
					1
				})
			};
			// Counts how many whole cell sizes fit strictly below the coordinate. With unidade 2
			// and x 5, the remainder 3 gives 1, then 1 gives 2, then -1 stops, so celulaX is 2. An
			// x of exactly 4 gives 1, and any x at or below zero gives 0. unidade must be
			// positive, or the remainder never drops to zero for positive coordinates.
			while (!fimX || !fimZ)
			{
				if (!fimX)
				{
					restoX = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", restoX, PlayerMoves.unidade));
					if (!(restoX > 0f))
					{
						fimX = true;
					}
					else
					{
						celulaX++;
					}
				}
				if (!fimZ)
				{
					restoZ = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", restoZ, PlayerMoves.unidade));
					if (!(restoZ > 0f))
					{
						fimZ = true;
					}
					else
					{
						celulaZ++;
					}
				}
			}
			PlayerMoves.posicaoAtual[0] = new int[]
			{
				celulaX,
				celulaZ
			};
			if (!RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(PlayerMoves.posicaoAtual[0], string.Empty, new object[]
			{
				0
			}), RuntimeServices.GetSlice(PlayerMoves.posicaoPassada[0], string.Empty, new object[]
			{
				0
			})) || !RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(PlayerMoves.posicaoAtual[0], string.Empty, new object[]
			{
				1
			}), RuntimeServices.GetSlice(PlayerMoves.posicaoPassada[0], string.Empty, new object[]
			{
				1
			})))
			{
				// This is the backtracking rule. With trail [0,0],[1,0] and a move back to [0,0],
				// the second-last entry matches and [1,0] is popped, whereas a move to [1,1] is
				// pushed. With a single entry there is nothing to compare, so the new cell is
				// pushed.
				if (PlayerMoves.percurso.Count > 1)
				{
					if (RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(PlayerMoves.percurso[PlayerMoves.percurso.Count - 2], string.Empty, new object[]
					{
						0
					}), RuntimeServices.GetSlice(PlayerMoves.posicaoAtual[0], string.Empty, new object[]
					{
						0
					})) && RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(PlayerMoves.percurso[PlayerMoves.percurso.Count - 2], string.Empty, new object[]
					{
						1
					}), RuntimeServices.GetSlice(PlayerMoves.posicaoAtual[0], string.Empty, new object[]
					{
						1
					})))
					{
						PlayerMoves.percurso.pop();
					}
					else
					{
						PlayerMoves.percurso.push(PlayerMoves.posicaoAtual[0]);
					}
				}
				else
				{
					PlayerMoves.percurso.push(PlayerMoves.posicaoAtual[0]);
				}
			}
			if (Input.GetMouseButtonDown(0))
			{
				GameObject bau = GameObject.Find("Chest(Clone)");
				// When the chest exists and is close enough, its artefact sound plays and its
				// particles stop. The scene manager then creates the portal, and the Minotauro
				// starts a chase from 30 units above the chest using the chest's rotation.
				if (bau != null && !(Vector3.Distance(this.transform.position, bau.transform.position) >= PlayerMoves.minDistance))
				{
					bau.transform.Find("Artefato").audio.Play();
					bau.transform.Find("Artefato").particleSystem.Stop();
					((SceneManagerScript)this.sceneManager.GetComponent(typeof(SceneManagerScript))).CriaPortal();
					((MinotauroMoves)GameObject.Find("Minotauro").GetComponent(typeof(MinotauroMoves))).StartChase(new Vector3(bau.transform.position.x, bau.transform.position.y + 30f, bau.transform.position.z), bau.transform.rotation.eulerAngles);
				}
			}
		}
		else
		{
			// direcaoVoa and rodaVector are per-second rates, scaled by frame time and applied in
			// world space. direcaoVoa is set only through SetDirecaoVoa, and Morre does not set
			// it.
			this.transform.Translate(PlayerMoves.direcaoVoa * Time.deltaTime, Space.World);
			this.transform.Rotate(PlayerMoves.rodaVector * Time.deltaTime, Space.World);
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// Any non-Minotauro trigger ends the dead player's flight and lays the body on its side
		// with a 90 degree turn about Z.
		if (PlayerMoves.morto && other.gameObject.tag != "Minotauro")
		{
			PlayerMoves.voando = false;
			this.transform.rotation = Quaternion.AngleAxis(90f, new Vector3(0f, 0f, 1f));
		}
		else
		{
			if (!PlayerMoves.morto && other.gameObject.tag == "Portal")
			{
				this.transform.audio.Play();
				this.Invoke("Win", 1.5f);
			}
			else
			{
				if (other.gameObject.tag == "Chest")
				{
					((Chest)other.GetComponent(typeof(Chest))).OpenChest();
				}
				else
				{
					// Lighting a fire needs the left button held while the child HandsMove reports
					// GetAcendendo; otherwise the right-button check below can still put the fire
					// out.
					if (Input.GetMouseButton(0) && ((HandsMove)this.transform.GetComponentInChildren(typeof(HandsMove))).GetAcendendo())
					{
						if (other.gameObject.tag == "Fogo1" || other.gameObject.tag == "Fogo2")
						{
							((FireScript)other.GetComponent(typeof(FireScript))).AcendeFogo();
							return;
						}
					}
					if (Input.GetMouseButton(1) && (other.gameObject.tag == "Fogo1" || other.gameObject.tag == "Fogo2"))
					{
						((FireScript)other.GetComponent(typeof(FireScript))).ApagaFogo();
						return;
					}
					if (other.gameObject.tag == "PortalSecreto")
					{
						this.transform.position = new Vector3(2.335058f, 1.865702f, 1.689157f);
						this.transform.audio.Play();
						GameObject.Find("House(Clone)").SetActive(false);
						((SceneManagerScript)this.sceneManager.GetComponent(typeof(SceneManagerScript))).setCasaCriada();
					}
					else if (other.gameObject.tag == "Limbo")
					{
						this.Invoke("EndGame", 2f);
					}
				}
			}
		}
	}

	public virtual void EndGame()
	{
		Application.LoadLevel("loose");
	}

	public virtual void Win()
	{
		Application.LoadLevel("win");
	}

	/// <summary>
	/// Three blood copies are parented to the player so they travel with the flying body. One is
	/// rotated 90 degrees about Z, one sits a unit higher with the player's rotation, and one is at
	/// 45 degrees. Setting voando hands Update over to the flight branch, and the losing scene
	/// loads after 4 seconds.
	/// </summary>
	public virtual void Morre()
	{
		((FPSInputController)this.transform.GetComponent(typeof(FPSInputController))).setMorto(true);
		object sangue = null;
		Quaternion rotation = default(Quaternion);
		rotation = Quaternion.AngleAxis(90f, new Vector3(0f, 0f, 1f));
		sangue = UnityEngine.Object.Instantiate(this.blood, this.transform.position, rotation);
		// sangue is typed object, so the parent is set through runtime property access and the
		// changed transform is written back to the instance.
		object transformSangue = UnityRuntimeServices.GetProperty(sangue, "transform");
		RuntimeServices.SetProperty(transformSangue, "parent", this.transform);
		UnityRuntimeServices.PropagateValueTypeChanges((new UnityRuntimeServices.ValueTypeChange[]{new UnityRuntimeServices.MemberValueTypeChange(sangue, "transform", transformSangue)}));
		sangue = UnityEngine.Object.Instantiate(this.blood, new Vector3(this.transform.position.x, this.transform.position.y + 1f, this.transform.position.z), this.transform.rotation);
		transformSangue = UnityRuntimeServices.GetProperty(sangue, "transform");
		RuntimeServices.SetProperty(transformSangue, "parent", this.transform);
		UnityRuntimeServices.PropagateValueTypeChanges((new UnityRuntimeServices.ValueTypeChange[]{new UnityRuntimeServices.MemberValueTypeChange(sangue, "transform", transformSangue)}));
		rotation = Quaternion.AngleAxis(45f, new Vector3(0f, 0f, 1f));
		sangue = UnityEngine.Object.Instantiate(this.blood, this.transform.position, rotation);
		transformSangue = UnityRuntimeServices.GetProperty(sangue, "transform");
		RuntimeServices.SetProperty(transformSangue, "parent", this.transform);
		UnityRuntimeServices.PropagateValueTypeChanges((new UnityRuntimeServices.ValueTypeChange[]{new UnityRuntimeServices.MemberValueTypeChange(sangue, "transform", transformSangue)}));
		PlayerMoves.morto = true;
		PlayerMoves.voando = true;
		this.Invoke("EndGame", 4f);
	}

	public virtual void printPercurso()
	{
		object current = null;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(PlayerMoves.percurso);
		while (enumerator.MoveNext())
		{
			current = enumerator.Current;
			MonoBehaviour.print(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "[", RuntimeServices.GetSlice(current, string.Empty, new object[]
			{
				0
			})), ", "), RuntimeServices.GetSlice(current, string.Empty, new object[]
			{
				1
			})), "]"));
		}
	}

	public virtual Array getPercurso()
	{
		// Returns the shared static list itself, so callers see later pushes and pops, and any
		// change they make alters the trail.
		return PlayerMoves.percurso;
	}

	public virtual void SetDirecaoVoa(Vector3 vetor)
	{
		PlayerMoves.direcaoVoa = vetor;
	}

	public virtual void setIsGhost(bool valor)
	{
		((SceneManagerScript)this.sceneManager.GetComponent(typeof(SceneManagerScript))).setIsGhost(valor);
	}

	public virtual void Main()
	{
	}
}
