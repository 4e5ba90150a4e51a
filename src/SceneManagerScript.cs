/*
 * Places objects on a floor described by the static tree arvore, whose non-null entries are read
 * through Campo: field 0 is the value maximised, field 1 is the index of a parent entry, and
 * fields 5 and 6 are grid coordinates that are scaled by unidade into world X and Z. setArvore
 * must supply the tree before CriaBau or InstanciaObjetos run. CriaBau resets the shared lists,
 * puts a chest on the first entry with the largest field 0 and records its index. InstanciaObjetos
 * then picks one or two distinct easter-egg kinds, and PosicionaEasterEgg places each one away
 * from the cells already used.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using Array = UnityScript.Lang.Array;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

[Serializable]
public class SceneManagerScript : MonoBehaviour
{
	/// <summary>
	/// Static, so one tree is shared by every instance and outlives a scene until it is replaced.
	/// </summary>
	[NonSerialized]
	public static Array arvore;

	[NonSerialized]
	public static bool isGhost;

	public Transform portal;

	public Transform chest;

	public Transform lightSaber;

	public Transform ring;

	public Transform chestEnemy;

	public Transform buraco;

	public Transform house;

	[NonSerialized]
	public static int unidade = 5;

	[NonSerialized]
	public static int tamanhoPiso = 50;

	[NonSerialized]
	public static float alturaY = 0.5855358f;

	/// <summary>
	/// Tree indices already taken by the chest or an easter egg, checked by PosicionaEasterEgg for
	/// spacing.
	/// </summary>
	[NonSerialized]
	public static Array posicoesEscolhidas;

	[NonSerialized]
	public static Array easterEggsEscolhidos;

	[NonSerialized]
	public static int totalEasterEggs = 4;

	public int distanciaMinima;

	public SceneManagerScript()
	{
		// Integer division: with tamanhoPiso 50 this is 5 grid cells.
		distanciaMinima = tamanhoPiso / 10;
	}

	private static object Campo(int indice, int campo)
	{
		// Reads field campo of entry indice through a late-bound slice, so the result is untyped
		// and is compared or converted at run time.
		return RuntimeServices.GetSlice(arvore[indice], string.Empty, new object[] { campo });
	}

	private static bool Compara(string operador, object esquerda, object direita)
	{
		return RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator(operador, esquerda, direita));
	}

	/// <summary>
	/// The statics survive scene loads, so they are reset here on every new instance.
	/// </summary>
	public virtual void Awake()
	{
		isGhost = default(bool);
		posicoesEscolhidas = new Array();
		easterEggsEscolhidos = new Array();
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void InstanciaObjetos()
	{
		// The upper bound is exclusive for ints, so this yields 1 or 2 eggs.
		int quantidade = Random.Range(1, 3);
		for (int i = 0; i < quantidade; i++)
		{
			int egg = Random.Range(0, totalEasterEggs);
			// Repeats until a full pass finds no match. Each match bumps egg, and the wrap to 0
			// happens only after the pass. Example: chosen [3] and egg 3 gives 4, which wraps to
			// 0, and the next pass accepts it.
			while (true)
			{
				bool valido = true;
				for (int j = 0; j < easterEggsEscolhidos.length; j++)
				{
					if (RuntimeServices.EqualityOperator(easterEggsEscolhidos[j], egg))
					{
						valido = false;
						egg++;
					}
				}
				if (egg >= totalEasterEggs)
				{
					egg = 0;
				}
				if (valido)
				{
					break;
				}
			}
			easterEggsEscolhidos.push(egg);
			PosicionaEasterEgg(egg);
		}
	}

	public virtual void CriaPortal()
	{
		Object.Instantiate(portal, new Vector3(unidade / 2f, 3f, unidade / 2f), Quaternion.AngleAxis(270f, Vector3.right));
	}

	public virtual void CriaBau()
	{
		posicoesEscolhidas = new Array();
		easterEggsEscolhidos = new Array();
		Array posicao = new Array();
		int maior = 0;
		// The first pass finds the largest field 0, and the second places the chest at the first
		// entry holding it.
		for (int i = 0; i < arvore.length; i++)
		{
			if (!RuntimeServices.EqualityOperator(arvore[i], null) && Compara("op_GreaterThan", Campo(i, 0), maior))
			{
				maior = RuntimeServices.UnboxInt32(Campo(i, 0));
			}
		}
		for (int i = 0; i < arvore.length; i++)
		{
			if (!RuntimeServices.EqualityOperator(arvore[i], null) && RuntimeServices.EqualityOperator(Campo(i, 0), maior))
			{
				posicoesEscolhidas.push(i);
				// The cell centre is coordinate × unidade + unidade/2, so a coordinate of 3 gives
				// 3·5 + 2.5 = 17.5.
				posicao = new object[] { Campo(i, 5), Campo(i, 6) };
				int pai = RuntimeServices.UnboxInt32(Campo(i, 1));
				Vector3 local = new Vector3(
					RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Multiply", posicao[0], unidade), unidade / 2f)),
					0.5f,
					RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Multiply", posicao[1], unidade), unidade / 2f)));
				// The chest's rotation depends on which side of the cell its parent lies. If the
				// parent shares the cell's coordinates, no chest is created, but the index is
				// still recorded.
				if (Compara("op_GreaterThan", Campo(pai, 5), Campo(i, 5)))
				{
					Object.Instantiate(chest, local, Quaternion.AngleAxis(-90f, Vector3.up));
				}
				else if (Compara("op_GreaterThan", Campo(pai, 6), Campo(i, 6)))
				{
					Object.Instantiate(chest, local, Quaternion.AngleAxis(180f, Vector3.up));
				}
				else if (Compara("op_LessThan", Campo(pai, 5), Campo(i, 5)))
				{
					Object.Instantiate(chest, local, Quaternion.AngleAxis(90f, Vector3.up));
				}
				else if (Compara("op_LessThan", Campo(pai, 6), Campo(i, 6)))
				{
					Object.Instantiate(chest, local, Quaternion.AngleAxis(0f, Vector3.up));
				}
				// Only one chest is placed, even when several entries tie for the maximum.
				break;
			}
		}
	}

	/// <summary>
	/// The check is inclusive on both axes. With distanciaMinima 5, X values 10 and 15 count as
	/// near because 10+5 ≥ 15 and 10−5 ≤ 15.
	/// </summary>
	public virtual bool VerificaPosicao(int posicaoFinal, int desejada)
	{
		if (posicaoFinal == desejada)
		{
			return true;
		}
		bool pertoEmX = Compara("op_GreaterThanOrEqual", RuntimeServices.InvokeBinaryOperator("op_Addition", Campo(posicaoFinal, 5), distanciaMinima), Campo(desejada, 5))
			&& Compara("op_LessThanOrEqual", RuntimeServices.InvokeBinaryOperator("op_Subtraction", Campo(posicaoFinal, 5), distanciaMinima), Campo(desejada, 5));
		bool pertoEmZ = Compara("op_GreaterThanOrEqual", RuntimeServices.InvokeBinaryOperator("op_Addition", Campo(posicaoFinal, 6), distanciaMinima), Campo(desejada, 6))
			&& Compara("op_LessThanOrEqual", RuntimeServices.InvokeBinaryOperator("op_Subtraction", Campo(posicaoFinal, 6), distanciaMinima), Campo(desejada, 6));
		return pertoEmX && pertoEmZ;
	}

	public virtual void PosicionaEasterEgg(int posicao)
	{
		// Index 0 is the fallback when no entry beats it. Comparing against the current choice
		// keeps the largest field 0 among entries that do not conflict.
		int escolhida = 0;
		for (int i = 0; i < arvore.length; i++)
		{
			bool conflito = false;
			if (!RuntimeServices.EqualityOperator(arvore[i], null) && Compara("op_GreaterThan", Campo(i, 0), Campo(escolhida, 0)))
			{
				for (int j = 0; j < posicoesEscolhidas.length; j++)
				{
					if (VerificaPosicao(RuntimeServices.UnboxInt32(posicoesEscolhidas[j]), i))
					{
						conflito = true;
					}
				}
				if (!conflito)
				{
					escolhida = i;
				}
			}
		}
		// The cell is recorded even when the condition below stops any object from being created.
		posicoesEscolhidas.push(escolhida);
		if (Compara("op_GreaterThan", Campo(escolhida, 1), 0))
		{
			int pai = RuntimeServices.UnboxInt32(Campo(escolhida, 1));
			float x = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", unidade / 2f, RuntimeServices.InvokeBinaryOperator("op_Multiply", Campo(escolhida, 5), unidade)));
			float z = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", unidade / 2f, RuntimeServices.InvokeBinaryOperator("op_Multiply", Campo(escolhida, 6), unidade)));
			// Kinds 0, 1 and 3 use a fixed rotation. Kind 2 is turned by its parent's side like
			// the chest, and any other kind creates nothing.
			if (posicao == 0)
			{
				Object.Instantiate(lightSaber, new Vector3(x, alturaY, z), Quaternion.AngleAxis(-90f, Vector3.up));
			}
			else if (posicao == 1)
			{
				Object.Instantiate(ring, new Vector3(x, alturaY, z), Quaternion.AngleAxis(-90f, Vector3.up));
			}
			else if (posicao == 3)
			{
				Object.Instantiate(buraco, new Vector3(x, 0.4463705f, z), Quaternion.AngleAxis(-90f, Vector3.up));
			}
			else if (Compara("op_GreaterThan", Campo(pai, 5), Campo(escolhida, 5)))
			{
				if (posicao == 2)
				{
					Object.Instantiate(chestEnemy, new Vector3(x, alturaY, z), Quaternion.AngleAxis(-90f, Vector3.up));
				}
			}
			else if (Compara("op_GreaterThan", Campo(pai, 6), Campo(escolhida, 6)))
			{
				if (posicao == 2)
				{
					Object.Instantiate(chestEnemy, new Vector3(x, alturaY, z), Quaternion.AngleAxis(180f, Vector3.up));
				}
			}
			else if (Compara("op_LessThan", Campo(pai, 5), Campo(escolhida, 5)))
			{
				if (posicao == 2)
				{
					Object.Instantiate(chestEnemy, new Vector3(x, alturaY, z), Quaternion.AngleAxis(90f, Vector3.up));
				}
			}
			else if (Compara("op_LessThan", Campo(pai, 6), Campo(escolhida, 6)) && posicao == 2)
			{
				Object.Instantiate(chestEnemy, new Vector3(x, alturaY, z), Quaternion.AngleAxis(0f, Vector3.up));
			}
		}
	}

	public virtual void createHouse(float posX, float posZ)
	{
		Object.Instantiate(house, new Vector3(posX, -99.72958f, posZ), Quaternion.AngleAxis(0f, Vector3.up));
	}

	public virtual int getTamanho()
	{
		return tamanhoPiso;
	}

	public virtual int getUnidade()
	{
		return unidade;
	}

	public virtual Array getArvore()
	{
		return arvore;
	}

	public virtual void setArvore(object tree)
	{
		object valor = tree;
		// Values that are not a UnityScript Array are converted at run time before being stored.
		if (!(tree is Array))
		{
			valor = RuntimeServices.Coerce(valor, typeof(Array));
		}
		arvore = (Array)valor;
	}

	public virtual bool getIsGhost()
	{
		return isGhost;
	}

	public virtual void setIsGhost(bool valor)
	{
		isGhost = valor;
	}

	public virtual void setCasaCriada()
	{
		((Buraco)buraco.GetComponent(typeof(Buraco))).setCasaCriada();
	}

	public virtual void Main()
	{
	}
}
