/// <summary>
/// Builds a random maze on a square grid and places its walls in the scene. Start reads the cell
/// size and floor size from the SceneManagerScript on sceneManager, derives the number of cells per
/// side, and then calls geraArvore. It then hands the resulting vertex table to the scene manager,
/// asks it to place the chest and other objects, and finally calls quebraParedes. geraArvore carves
/// one random self-avoiding walk from cell (0,0) with gerandoCaminho, then keeps picking a random
/// vertex from the vertices list and lets geraFilho attach a free neighbour until no vertex can
/// grow, giving a spanning tree over the grid. Every vertex lives in the static vertices_info
/// table, indexed by vertex number, and labirinto maps each cell to its vertex number or -1;
/// quebraParedes reads parent links from that table to decide which cell edges stay open.
/// </summary>
[System.Serializable]
public class CriaLabirintoAleatorio : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Wall prefab; quebraParedes instantiates one copy for each wall slot that stays closed, at
	/// height 5, either unrotated (walls running along z) or turned 90 degrees about the up axis
	/// (walls running along x).
	/// </summary>
	public UnityEngine.Transform paredeLabirinto;
	/// <summary>
	/// Object carrying the SceneManagerScript component; Start reads both sizes from it, later
	/// hands it the vertex table and asks it to place the chest and other objects.
	/// </summary>
	public UnityEngine.Transform sceneManager;
	/// <summary>
	/// Side length of one grid cell in world units, read in Start; every wall position in
	/// quebraParedes is a whole or half multiple of it.
	/// </summary>
	[System.NonSerialized]
	public static object unidade;
	/// <summary>
	/// Side length of the whole floor in world units, read in Start; it sets the floor's scale and
	/// the far edge of every wall loop.
	/// </summary>
	[System.NonSerialized]
	public static object tamanhoPiso;
	/// <summary>
	/// Cells per side, tamanhoPiso divided by unidade; a 50-unit floor with 5-unit cells gives 10,
	/// so grid indices run 0 to 9 on each axis.
	/// </summary>
	[System.NonSerialized]
	public static object tamArvore;
	/// <summary>
	/// Grid of vertex numbers indexed as labirinto[x][y]; geraArvore fills every cell with -1, and
	/// a cell takes the number of the vertex placed in it once the walk or geraFilho reaches it, so
	/// -1 is the free-cell test used throughout.
	/// </summary>
	public object labirinto;
	/// <summary>
	/// Vertex table indexed by vertex number; each entry is a seven-slot array holding depth,
	/// parent number (-1 for the root), three child numbers (-1 when empty), then the cell's x and
	/// y. It is static and Start resets it before each build.
	/// </summary>
	[System.NonSerialized]
	public static UnityScript.Lang.Array vertices_info;
	/// <summary>
	/// Frontier of vertex numbers that may still grow; geraFilho pushes each new vertex and removes
	/// a vertex once it has no free neighbour, and geraArvore stops when this list is empty.
	/// </summary>
	public object vertices;
	/// <summary>
	/// Count of vertices created by gerandoCaminho; since the walk numbers them from 0 upward, this
	/// is also the first unused vertex number when branches start growing.
	/// </summary>
	[System.NonSerialized]
	public static int alturaFinal;
	public CriaLabirintoAleatorio()
	{
	}
	/// <summary>
	/// Runs the whole build once at start. The order matters because each step reads what the
	/// previous one wrote: sizes first, then grid and tree, then handing the table to the scene
	/// manager, then objects, and walls last because quebraParedes reads the finished
	/// vertices_info.
	/// </summary>
	public virtual void Start()
	{
		// Hides the mouse cursor during play.
		UnityEngine.Screen.showCursor = false;
		// Outer array for the grid; geraArvore later puts a row array into each slot.
		labirinto = new UnityScript.Lang.Array(new object[]
		{
			CriaLabirintoAleatorio.tamArvore
		});
		// Both lists start empty so a new build does not mix with vertices from an earlier run,
		// since vertices_info is static.
		vertices = new UnityScript.Lang.Array();
		vertices_info = new UnityScript.Lang.Array();
		// Cell size and floor size both come from the scene manager and stay boxed as object, so
		// the arithmetic below goes through the Boo runtime helpers.
		CriaLabirintoAleatorio.unidade = ((SceneManagerScript)sceneManager.GetComponent(typeof(SceneManagerScript))).getUnidade();
		CriaLabirintoAleatorio.tamanhoPiso = ((SceneManagerScript)sceneManager.GetComponent(typeof(SceneManagerScript))).getTamanho();
		// Cells per side; e.g. tamanhoPiso 50 and unidade 5 give 10.
		CriaLabirintoAleatorio.tamArvore = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", CriaLabirintoAleatorio.tamanhoPiso, CriaLabirintoAleatorio.unidade);
		// Reset before gerandoCaminho counts walk vertices into it.
		CriaLabirintoAleatorio.alturaFinal = 0;
		// Places the floor at the grid's centre: with tamanhoPiso 50 the object sits at (25, 0,
		// 25), matching the 0 to 50 range the walls use on x and z.
		this.transform.position = new UnityEngine.Vector3(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", CriaLabirintoAleatorio.tamanhoPiso, 2f)), 0f, Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", CriaLabirintoAleatorio.tamanhoPiso, 2f)));
		// Stretches the floor by tamanhoPiso on x and z, leaving y at 1.
		this.transform.localScale = new UnityEngine.Vector3(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(CriaLabirintoAleatorio.tamanhoPiso), 1f, Boo.Lang.Runtime.RuntimeServices.UnboxSingle(CriaLabirintoAleatorio.tamanhoPiso));
		// Fills labirinto and vertices_info with the walk and the tree.
		this.geraArvore(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(CriaLabirintoAleatorio.tamArvore));
		// Must follow geraArvore so the scene manager receives the finished vertex table.
		this.SetArvoreSceneManager();
		// Chest placement is left to the scene manager, after it has the table.
		this.PosicionaBau();
		// Other scene objects are placed by the scene manager next.
		this.InstanciaObjetos();
		// Walls come last; each interior wall slot is checked against the parent links in
		// vertices_info.
		this.quebraParedes();
	}
	public virtual void Update()
	{
	}
	/// <summary>
	/// Delegates chest placement to SceneManagerScript.CriaBau.
	/// </summary>
	public virtual void PosicionaBau()
	{
		((SceneManagerScript)this.sceneManager.GetComponent(typeof(SceneManagerScript))).CriaBau();
	}
	/// <summary>
	/// Passes vertices_info to the scene manager's setArvore.
	/// </summary>
	public virtual void SetArvoreSceneManager()
	{
		((SceneManagerScript)this.sceneManager.GetComponent(typeof(SceneManagerScript))).setArvore(CriaLabirintoAleatorio.vertices_info);
	}
	/// <summary>
	/// Delegates object placement to SceneManagerScript.InstanciaObjetos.
	/// </summary>
	public virtual void InstanciaObjetos()
	{
		((SceneManagerScript)this.sceneManager.GetComponent(typeof(SceneManagerScript))).InstanciaObjetos();
	}
	/// <summary>
	/// Carves a random self-avoiding walk, one cell per call, recursing into a free neighbour. x
	/// and y are the cell, limite is this cell's vertex number (also its depth) and caminhos is the
	/// number at which the walk stops. Called as (0,0,0,51) it creates vertices 0 to 50, unless
	/// some cell has all neighbours taken or outside the grid, in which case the walk ends there
	/// with fewer vertices. Recursion depth equals the walk length.
	/// </summary>
	public virtual void gerandoCaminho(object x, object y, object limite, object caminhos)
	{
		int tentativa = default(int);
		// Stop condition: the call whose limite equals caminhos creates nothing, so vertex numbers
		// run from 0 to caminhos-1.
		if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(caminhos, limite))
		{
			// Counts this vertex; after the walk alturaFinal equals the number of walk vertices.
			CriaLabirintoAleatorio.alturaFinal++;
			// Marks the cell with this vertex number, so later neighbour tests no longer see it as
			// -1.
			Boo.Lang.Runtime.RuntimeServices.SetSlice(Boo.Lang.Runtime.RuntimeServices.GetSlice(this, "labirinto", new object[] { x }), string.Empty, new object[] { y, limite });
			// Adds the vertex to the frontier so geraArvore can later grow branches from it.
			UnityScript.Lang.UnityRuntimeServices.Invoke(this.vertices, "push", new object[]
			{
				limite
			}, typeof(UnityEngine.MonoBehaviour));
			// Depth is limite and the parent is limite-1, the previous walk cell; vertex 0 gets
			// parent -1, which marks the root. Child slots start empty, and geraArvore later fills
			// slot 2 with limite+1.
			CriaLabirintoAleatorio.vertices_info[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(limite)] = new object[]
			{
				limite,
				Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", limite, 1),
				-1,
				-1,
				-1,
				x,
				y
			};
			// Random starting direction, then up to four tries cycling through 0 (x+1), 1 (y+1), 2
			// (x-1) and 3 (y-1); starting at 2, the order is 2, 3, 0, 1. Each try needs the
			// neighbour to be inside the grid and still -1.
			int direcao = UnityEngine.Random.Range(0, 4);
			for (tentativa = 0; tentativa < 4; tentativa++)
			{
				// x+1 must stay inside the grid, so x must be below tamArvore-1.
				if (direcao == 0 && Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", x, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", CriaLabirintoAleatorio.tamArvore, 1))))
				{
					if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(Boo.Lang.Runtime.RuntimeServices.GetSlice(this, "labirinto", new object[] { Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", x, 1) }), string.Empty, new object[] { y }), -1))
					{
						// The break after the recursive call means each cell continues into one
						// neighbour only, so the walk never branches.
						this.gerandoCaminho(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", x, 1), y, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", limite, 1), caminhos);
						break;
					}
				}
				else if (direcao == 1 && Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", y, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", CriaLabirintoAleatorio.tamArvore, 1))))
				{
					// Same free-cell test for the neighbour at y+1.
					if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(Boo.Lang.Runtime.RuntimeServices.GetSlice(this, "labirinto", new object[] { x }), string.Empty, new object[] { Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", y, 1) }), -1))
					{
						this.gerandoCaminho(x, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", y, 1), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", limite, 1), caminhos);
						break;
					}
				}
				else if (direcao == 2 && Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", x, 0)))
				{
					// Same free-cell test for the neighbour at x-1.
					if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(Boo.Lang.Runtime.RuntimeServices.GetSlice(this, "labirinto", new object[] { Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", x, 1) }), string.Empty, new object[] { y }), -1))
					{
						this.gerandoCaminho(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", x, 1), y, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", limite, 1), caminhos);
						break;
					}
				}
				else if (direcao == 3 && Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", y, 0)) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(Boo.Lang.Runtime.RuntimeServices.GetSlice(this, "labirinto", new object[] { x }), string.Empty, new object[] { Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", y, 1) }), -1))
				{
					// For direction 3, the bounds test and the free-cell test share one condition;
					// the effect matches the nested form above, since a failed test moves on to
					// the next direction.
					this.gerandoCaminho(x, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", y, 1), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", limite, 1), caminhos);
					break;
				}
				// Moves to the next direction, wrapping from 3 to 0; if all four fail, the loop
				// ends and the walk stops at this cell.
				direcao++;
				if (direcao == 4)
				{
					direcao = 0;
				}
			}
		}
	}
	/// <summary>
	/// Records filho in the first empty child slot of vertice, trying slots 2, 3 and 4 in that
	/// order; if all three are full nothing changes. Three slots suffice on this grid: a non-root
	/// cell has at most four neighbours, one of them its parent, and the root is corner (0,0),
	/// which has two.
	/// </summary>
	public virtual void adicionaFilho(int vertice, int filho)
	{
		// Each branch rebuilds the whole seven-slot entry, copying the other six slots unchanged
		// and putting filho in the chosen slot.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[vertice], string.Empty, new object[] { 2 }), -1))
		{
			CriaLabirintoAleatorio.vertices_info[vertice] = new object[]
			{
				Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[vertice], string.Empty, new object[] { 0 }),
				Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[vertice], string.Empty, new object[] { 1 }),
				filho,
				Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[vertice], string.Empty, new object[] { 3 }),
				Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[vertice], string.Empty, new object[] { 4 }),
				Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[vertice], string.Empty, new object[] { 5 }),
				Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[vertice], string.Empty, new object[] { 6 })
			};
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[vertice], string.Empty, new object[] { 3 }), -1))
		{
			CriaLabirintoAleatorio.vertices_info[vertice] = new object[]
			{
				Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[vertice], string.Empty, new object[] { 0 }),
				Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[vertice], string.Empty, new object[] { 1 }),
				Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[vertice], string.Empty, new object[] { 2 }),
				filho,
				Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[vertice], string.Empty, new object[] { 4 }),
				Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[vertice], string.Empty, new object[] { 5 }),
				Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[vertice], string.Empty, new object[] { 6 })
			};
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[vertice], string.Empty, new object[] { 4 }), -1))
		{
			CriaLabirintoAleatorio.vertices_info[vertice] = new object[]
			{
				Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[vertice], string.Empty, new object[] { 0 }),
				Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[vertice], string.Empty, new object[] { 1 }),
				Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[vertice], string.Empty, new object[] { 2 }),
				Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[vertice], string.Empty, new object[] { 3 }),
				filho,
				Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[vertice], string.Empty, new object[] { 5 }),
				Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[vertice], string.Empty, new object[] { 6 })
			};
		}
	}
	/// <summary>
	/// Tries to attach one new vertex, numbered filho, in a free cell next to vertice, using the
	/// same random cyclic direction order as gerandoCaminho. Returns 1 after creating it. Returns 0
	/// after removing vertice from the frontier when all four neighbours are outside the grid or
	/// taken, and those removals let geraArvore's loop end.
	/// </summary>
	public virtual int geraFilho(int vertice, int filho)
	{
		int tentativa = default(int);
		object[] info = new object[0];
		// The entry is read as object[], coerced through the Boo runtime if the stored value has
		// another runtime type.
		object valor = CriaLabirintoAleatorio.vertices_info[vertice];
		if (!(valor is object[]))
		{
			valor = Boo.Lang.Runtime.RuntimeServices.Coerce(valor, typeof(object[]));
		}
		info = (object[])valor;
		// Slots 5 and 6 hold the cell coordinates of vertice.
		object posX = info[5];
		object posY = info[6];
		int direcao = UnityEngine.Random.Range(0, 4);
		for (tentativa = 0; tentativa < 4; tentativa++)
		{
			// Same bounds and free-cell tests as gerandoCaminho, but a free neighbour becomes a
			// new vertex instead of a recursive step.
			if (direcao == 0 && Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", posX, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", CriaLabirintoAleatorio.tamArvore, 1))))
			{
				if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(Boo.Lang.Runtime.RuntimeServices.GetSlice(this, "labirinto", new object[] { Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", posX, 1) }), string.Empty, new object[] { posY }), -1))
				{
					// New entry: depth one more than the parent, parent vertice, no children, and
					// the neighbour's coordinates; a parent at depth 7 in cell (3,4) growing in
					// direction 0 gives [8, vertice, -1, -1, -1, 4, 4].
					CriaLabirintoAleatorio.vertices_info[filho] = new object[]
					{
						Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[vertice], string.Empty, new object[] { 0 }), 1),
						vertice,
						-1,
						-1,
						-1,
						Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", posX, 1),
						posY
					};
					// Claims the cell in the grid so no later branch can take it.
					Boo.Lang.Runtime.RuntimeServices.SetSlice(Boo.Lang.Runtime.RuntimeServices.GetSlice(this, "labirinto", new object[] { Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", posX, 1) }), string.Empty, new object[] { posY, filho });
					// The new vertex joins the frontier so it can grow branches in turn.
					UnityScript.Lang.UnityRuntimeServices.Invoke(this.vertices, "push", new object[]
					{
						filho
					}, typeof(UnityEngine.MonoBehaviour));
					// Links the edge from the parent side too, so it is stored both as a child
					// slot of vertice and as the parent slot of filho.
					this.adicionaFilho(vertice, filho);
					return 1;
				}
			}
			else if (direcao == 1 && Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", posY, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", CriaLabirintoAleatorio.tamArvore, 1))))
			{
				// Neighbour at y+1; the steps below mirror direction 0.
				if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(Boo.Lang.Runtime.RuntimeServices.GetSlice(this, "labirinto", new object[] { posX }), string.Empty, new object[] { Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", posY, 1) }), -1))
				{
					CriaLabirintoAleatorio.vertices_info[filho] = new object[]
					{
						Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[vertice], string.Empty, new object[] { 0 }), 1),
						vertice,
						-1,
						-1,
						-1,
						posX,
						Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", posY, 1)
					};
					Boo.Lang.Runtime.RuntimeServices.SetSlice(Boo.Lang.Runtime.RuntimeServices.GetSlice(this, "labirinto", new object[] { posX }), string.Empty, new object[] { Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", posY, 1), filho });
					UnityScript.Lang.UnityRuntimeServices.Invoke(this.vertices, "push", new object[]
					{
						filho
					}, typeof(UnityEngine.MonoBehaviour));
					this.adicionaFilho(vertice, filho);
					return 1;
				}
			}
			else if (direcao == 2 && Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", posX, 0)))
			{
				// Neighbour at x-1; the steps below mirror direction 0.
				if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(Boo.Lang.Runtime.RuntimeServices.GetSlice(this, "labirinto", new object[] { Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", posX, 1) }), string.Empty, new object[] { posY }), -1))
				{
					CriaLabirintoAleatorio.vertices_info[filho] = new object[]
					{
						Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[vertice], string.Empty, new object[] { 0 }), 1),
						vertice,
						-1,
						-1,
						-1,
						Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", posX, 1),
						posY
					};
					Boo.Lang.Runtime.RuntimeServices.SetSlice(Boo.Lang.Runtime.RuntimeServices.GetSlice(this, "labirinto", new object[] { Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", posX, 1) }), string.Empty, new object[] { posY, filho });
					UnityScript.Lang.UnityRuntimeServices.Invoke(this.vertices, "push", new object[]
					{
						filho
					}, typeof(UnityEngine.MonoBehaviour));
					this.adicionaFilho(vertice, filho);
					return 1;
				}
			}
			else if (direcao == 3 && Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", posY, 0)) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(Boo.Lang.Runtime.RuntimeServices.GetSlice(this, "labirinto", new object[] { posX }), string.Empty, new object[] { Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", posY, 1) }), -1))
			{
				// Neighbour at y-1, with the bounds and free-cell tests in one condition.
				CriaLabirintoAleatorio.vertices_info[filho] = new object[]
				{
					Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[vertice], string.Empty, new object[] { 0 }), 1),
					vertice,
					-1,
					-1,
					-1,
					posX,
					Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", posY, 1)
				};
				Boo.Lang.Runtime.RuntimeServices.SetSlice(Boo.Lang.Runtime.RuntimeServices.GetSlice(this, "labirinto", new object[] { posX }), string.Empty, new object[] { Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", posY, 1), filho });
				UnityScript.Lang.UnityRuntimeServices.Invoke(this.vertices, "push", new object[]
				{
					filho
				}, typeof(UnityEngine.MonoBehaviour));
				this.adicionaFilho(vertice, filho);
				return 1;
			}
			// Tries the next direction, wrapping from 3 to 0.
			direcao++;
			if (direcao == 4)
			{
				direcao = 0;
			}
		}
		// Reached only when no direction worked; since cells are claimed and never freed, this
		// vertex can never grow again.
		UnityScript.Lang.UnityRuntimeServices.Invoke(this.vertices, "remove", new object[]
		{
			vertice
		}, typeof(UnityEngine.MonoBehaviour));
		// 0 tells geraArvore that filho was not used, so the same number is offered on the next
		// pass.
		return 0;
	}
	/// <summary>
	/// Builds the maze tree: clears the grid, carves the main walk from (0,0), links each walk
	/// vertex to its successor, then grows random branches until no vertex can grow. The argument
	/// sets only the walk length, while the grid loops use tamArvore; Start passes the same value
	/// for both.
	/// </summary>
	public virtual void geraArvore(int tamanho)
	{
		int linha = default(int);
		int coluna = default(int);
		object indice = null;
		// Gives each grid index its own row array.
		for (linha = 0; Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", linha, CriaLabirintoAleatorio.tamArvore)); linha++)
		{
			Boo.Lang.Runtime.RuntimeServices.SetSlice(this, "labirinto", new object[]
			{
				linha,
				new UnityScript.Lang.Array(new object[]
				{
					CriaLabirintoAleatorio.tamArvore
				})
			});
		}
		// Sets every cell to -1, meaning no vertex has claimed it yet.
		for (linha = 0; Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", linha, CriaLabirintoAleatorio.tamArvore)); linha++)
		{
			for (coluna = 0; Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", coluna, CriaLabirintoAleatorio.tamArvore)); coluna++)
			{
				Boo.Lang.Runtime.RuntimeServices.SetSlice(Boo.Lang.Runtime.RuntimeServices.GetSlice(this, "labirinto", new object[] { linha }), string.Empty, new object[] { coluna, -1 });
			}
		}
		// Walk length target with integer division: tamanho 10 gives 100/2+1 = 51 vertices, and
		// tamanho 5 gives 25/2+1 = 13, roughly half the cells.
		int tamanhoCaminho = tamanho * tamanho / 2 + 1;
		// The walk starts in cell (0,0) as vertex 0 with depth 0.
		this.gerandoCaminho(0, 0, 0, tamanhoCaminho);
		// Here vertices holds exactly the walk's vertex numbers 0 to n-1 in order, so indice runs
		// from 0 to n-2.
		indice = 0;
		while (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", indice, Boo.Lang.Runtime.RuntimeServices.Len(this.vertices) - 1)))
		{
			// Keeps indice within the table.
			if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", indice, CriaLabirintoAleatorio.vertices_info.Count)))
			{
				// Sets child slot 2 of each walk vertex to the next walk vertex, indice+1; the
				// last walk vertex keeps slot 2 empty. This runs before any branch exists, so slot
				// 2 is still free, and later children go to slots 3 and 4 through adicionaFilho.
				CriaLabirintoAleatorio.vertices_info[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(indice)] = new object[]
				{
					Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(indice)], string.Empty, new object[] { 0 }),
					Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(indice)], string.Empty, new object[] { 1 }),
					Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", indice, 1),
					Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(indice)], string.Empty, new object[] { 3 }),
					Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(indice)], string.Empty, new object[] { 4 }),
					Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(indice)], string.Empty, new object[] { 5 }),
					Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(indice)], string.Empty, new object[] { 6 })
				};
			}
			indice = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", indice, 1);
		}
		// Branch vertices are numbered on from the walk; after a 51-vertex walk the first branch
		// is vertex 51.
		int proximoFilho = CriaLabirintoAleatorio.alturaFinal;
		// Each pass adds one vertex to the frontier or removes one, and cells are finite, so the
		// loop ends. When it does, no vertex has a free neighbour, so every cell of the connected
		// grid has been claimed.
		while (Boo.Lang.Runtime.RuntimeServices.Len(this.vertices) != 0)
		{
			// Picks a random frontier position rather than the newest vertex, so branches can grow
			// from anywhere in the tree.
			int sorteado = UnityEngine.Random.Range(0, Boo.Lang.Runtime.RuntimeServices.Len(this.vertices));
			// slice(sorteado, sorteado+1) gives a one-element array holding the vertex number at
			// that position.
			object fatia = UnityScript.Lang.UnityRuntimeServices.Invoke(this.vertices, "slice", new object[]
			{
				sorteado,
				sorteado + 1
			}, typeof(UnityEngine.MonoBehaviour));
			int gerou = this.geraFilho(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Boo.Lang.Runtime.RuntimeServices.GetSlice(fatia, string.Empty, new object[] { 0 })), proximoFilho);
			// The number advances only on success; a failed try leaves proximoFilho unchanged, so
			// vertex numbers stay contiguous.
			proximoFilho++;
			if (gerou == 0)
			{
				proximoFilho--;
			}
		}
	}
	/// <summary>
	/// Places walls with paredeLabirinto: two loops build the border and two loops build the
	/// interior edges. For each interior edge it searches vertices_info for a vertex in one of the
	/// two cells whose parent sits in one of them; if one is found the edge is a tree link and
	/// stays open, otherwise a wall is placed. Cell (i,j) covers x from i*unidade to (i+1)*unidade
	/// and z from j*unidade to (j+1)*unidade. Each interior slot scans the whole table, so work
	/// grows with cells times wall slots.
	/// </summary>
	public virtual void quebraParedes()
	{
		float posX = default(float);
		float posZ = default(float);
		object info = null;
		UnityEngine.Vector3 position = default(UnityEngine.Vector3);
		UnityEngine.Quaternion rotation = default(UnityEngine.Quaternion);
		int passagem = default(int);
		// Border walls on x = 0 and x = tamanhoPiso, one per cell row, centred at z = unidade/2,
		// 3*unidade/2 and so on; with unidade 5 and tamanhoPiso 50 that is z = 2.5 to 47.5, ten
		// per side.
		posZ = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", CriaLabirintoAleatorio.unidade, 2f));
		while (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", posZ, CriaLabirintoAleatorio.tamanhoPiso)))
		{
			posX = 0f;
			position = new UnityEngine.Vector3(posX, 5f, posZ);
			rotation = UnityEngine.Quaternion.AngleAxis(0f, UnityEngine.Vector3.right);
			UnityEngine.Object.Instantiate(this.paredeLabirinto, position, rotation);
			posX = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(CriaLabirintoAleatorio.tamanhoPiso);
			position = new UnityEngine.Vector3(posX, 5f, posZ);
			rotation = UnityEngine.Quaternion.AngleAxis(0f, UnityEngine.Vector3.right);
			UnityEngine.Object.Instantiate(this.paredeLabirinto, position, rotation);
			posZ = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", posZ, CriaLabirintoAleatorio.unidade));
		}
		// Border walls on z = 0 and z = tamanhoPiso, one per cell column, turned 90 degrees about
		// the up axis.
		posX = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", CriaLabirintoAleatorio.unidade, 2f));
		while (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", posX, CriaLabirintoAleatorio.tamanhoPiso)))
		{
			posZ = 0f;
			position = new UnityEngine.Vector3(posX, 5f, posZ);
			rotation = UnityEngine.Quaternion.AngleAxis(90f, UnityEngine.Vector3.up);
			UnityEngine.Object.Instantiate(this.paredeLabirinto, position, rotation);
			posZ = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(CriaLabirintoAleatorio.tamanhoPiso);
			position = new UnityEngine.Vector3(posX, 5f, posZ);
			rotation = UnityEngine.Quaternion.AngleAxis(90f, UnityEngine.Vector3.up);
			UnityEngine.Object.Instantiate(this.paredeLabirinto, position, rotation);
			posX = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", posX, CriaLabirintoAleatorio.unidade));
		}
		// Interior walls between columns: x runs over the inner grid lines unidade, 2*unidade and
		// so on below tamanhoPiso, and z runs over the row centres.
		posX = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(CriaLabirintoAleatorio.unidade);
		while (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", posX, CriaLabirintoAleatorio.tamanhoPiso)))
		{
			posZ = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", CriaLabirintoAleatorio.unidade, 2f));
			while (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", posZ, CriaLabirintoAleatorio.tamanhoPiso)))
			{
				passagem = 0;
				// Looks for a tree link across this edge; with unidade 5, posX 10 and posZ 7.5,
				// the two cells are ((10-5)/5, (7.5-2.5)/5) = (1,1) and (10/5, 1) = (2,1).
				System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(CriaLabirintoAleatorio.vertices_info);
				while (enumerator.MoveNext())
				{
					info = enumerator.Current;
					// The vertex must sit in the left or the right cell of the edge.
					if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(info, string.Empty, new object[] { 5 }), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", posX, CriaLabirintoAleatorio.unidade), CriaLabirintoAleatorio.unidade)) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(info, string.Empty, new object[] { 6 }), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", posZ, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", CriaLabirintoAleatorio.unidade, 2f)), CriaLabirintoAleatorio.unidade)) || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(info, string.Empty, new object[] { 5 }), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", posX, CriaLabirintoAleatorio.unidade)) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(info, string.Empty, new object[] { 6 }), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", posZ, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", CriaLabirintoAleatorio.unidade, 2f)), CriaLabirintoAleatorio.unidade)))
					{
						// The root has parent -1, so there is no link to check.
						if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(info, string.Empty, new object[] { 1 }), -1))
						{
							// Its parent must sit in one of the same two cells; since each cell
							// holds one vertex, this means the parent is the cell across the edge.
							if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Boo.Lang.Runtime.RuntimeServices.GetSlice(info, string.Empty, new object[] { 1 }))], string.Empty, new object[] { 5 }), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", posX, CriaLabirintoAleatorio.unidade), CriaLabirintoAleatorio.unidade)) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Boo.Lang.Runtime.RuntimeServices.GetSlice(info, string.Empty, new object[] { 1 }))], string.Empty, new object[] { 6 }), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", posZ, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", CriaLabirintoAleatorio.unidade, 2f)), CriaLabirintoAleatorio.unidade)) || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Boo.Lang.Runtime.RuntimeServices.GetSlice(info, string.Empty, new object[] { 1 }))], string.Empty, new object[] { 5 }), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", posX, CriaLabirintoAleatorio.unidade)) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Boo.Lang.Runtime.RuntimeServices.GetSlice(info, string.Empty, new object[] { 1 }))], string.Empty, new object[] { 6 }), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", posZ, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", CriaLabirintoAleatorio.unidade, 2f)), CriaLabirintoAleatorio.unidade)))
							{
								// Open passage found; the break ends the scan because one link is
								// enough.
								passagem = 1;
								break;
							}
						}
					}
				}
				// No link crosses this edge, so a wall separates the two cells.
				if (passagem != 1)
				{
					position = new UnityEngine.Vector3(posX, 5f, posZ);
					rotation = UnityEngine.Quaternion.AngleAxis(0f, UnityEngine.Vector3.right);
					UnityEngine.Object.Instantiate(this.paredeLabirinto, position, rotation);
				}
				posZ = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", posZ, CriaLabirintoAleatorio.unidade));
			}
			posX = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", posX, CriaLabirintoAleatorio.unidade));
		}
		// Interior walls between rows: z runs over the inner grid lines and x over the column
		// centres, so the cells compared differ in y; with unidade 5, posX 7.5 and posZ 10, they
		// are (1,1) and (1,2).
		posX = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", CriaLabirintoAleatorio.unidade, 2f));
		while (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", posX, CriaLabirintoAleatorio.tamanhoPiso)))
		{
			posZ = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(CriaLabirintoAleatorio.unidade);
			while (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", posZ, CriaLabirintoAleatorio.tamanhoPiso)))
			{
				passagem = 0;
				System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(CriaLabirintoAleatorio.vertices_info);
				while (enumerator.MoveNext())
				{
					info = enumerator.Current;
					// Same test as the column case with the axes swapped: the vertex must lie in
					// the lower or the upper cell of the edge.
					if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(info, string.Empty, new object[] { 6 }), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", posZ, CriaLabirintoAleatorio.unidade), CriaLabirintoAleatorio.unidade)) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(info, string.Empty, new object[] { 5 }), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", posX, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", CriaLabirintoAleatorio.unidade, 2f)), CriaLabirintoAleatorio.unidade)) || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(info, string.Empty, new object[] { 6 }), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", posZ, CriaLabirintoAleatorio.unidade)) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(info, string.Empty, new object[] { 5 }), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", posX, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", CriaLabirintoAleatorio.unidade, 2f)), CriaLabirintoAleatorio.unidade)))
					{
						// The root has parent -1 and is skipped.
						if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(info, string.Empty, new object[] { 1 }), -1))
						{
							// Its parent must lie in the other cell of the same pair.
							if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Boo.Lang.Runtime.RuntimeServices.GetSlice(info, string.Empty, new object[] { 1 }))], string.Empty, new object[] { 6 }), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", posZ, CriaLabirintoAleatorio.unidade), CriaLabirintoAleatorio.unidade)) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Boo.Lang.Runtime.RuntimeServices.GetSlice(info, string.Empty, new object[] { 1 }))], string.Empty, new object[] { 5 }), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", posX, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", CriaLabirintoAleatorio.unidade, 2f)), CriaLabirintoAleatorio.unidade)) || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Boo.Lang.Runtime.RuntimeServices.GetSlice(info, string.Empty, new object[] { 1 }))], string.Empty, new object[] { 6 }), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", posZ, CriaLabirintoAleatorio.unidade)) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(CriaLabirintoAleatorio.vertices_info[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Boo.Lang.Runtime.RuntimeServices.GetSlice(info, string.Empty, new object[] { 1 }))], string.Empty, new object[] { 5 }), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", posX, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", CriaLabirintoAleatorio.unidade, 2f)), CriaLabirintoAleatorio.unidade)))
							{
								// The edge is a tree link, so no wall is placed here.
								passagem = 1;
								break;
							}
						}
					}
				}
				// No link crosses this edge, so a wall is placed, turned 90 degrees like the walls
				// on the z border.
				if (passagem != 1)
				{
					position = new UnityEngine.Vector3(posX, 5f, posZ);
					rotation = UnityEngine.Quaternion.AngleAxis(90f, UnityEngine.Vector3.up);
					UnityEngine.Object.Instantiate(this.paredeLabirinto, position, rotation);
				}
				posZ = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", posZ, CriaLabirintoAleatorio.unidade));
			}
			posX = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", posX, CriaLabirintoAleatorio.unidade));
		}
	}
	public virtual void Main()
	{
	}
}
