/*
 * Draws a grey instruction panel centred on screen, with a "Start!" button below it that loads the
 * scene "labirinto". Panel, label and button sizes all come from the public fields.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadScene : MonoBehaviour
{
    public float alturaBotao;
    public float tamBotao;
    public int tamCaixa;
    public int alturaCaixa;
    public int espacamento;
    public Texture2D texture;
    public GUIStyle style;
    public Font fonte;

    /// <summary>
    /// Creates the style whose background OnGUI sets to the grey texture before drawing the panel.
    /// </summary>
    public LoadScene()
    {
        style = new GUIStyle();
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnGUI()
    {
        GUI.skin.font = fonte;
        // The 1×1 texture is built on the first OnGUI call only, since OnGUI runs several times
        // per frame.
        if (texture == null)
        {
            texture = new Texture2D(1, 1);
            texture.SetPixel(1, 1, Color.grey);
            texture.Apply();
        }
        style.normal.background = texture;
        // Centres the panel: on an 800-pixel-wide screen with tamCaixa 300, x = 400 - 150 = 250.
        // tamCaixa / 2 is integer division, so 301 also gives 150.
        GUI.BeginGroup(new Rect(Screen.width / 2f - tamCaixa / 2, Screen.height / 2f - alturaCaixa / 2, tamCaixa, alturaCaixa), style);
        // Rects inside the group are relative to its top-left corner.
        GUI.Box(new Rect(0, 0, tamCaixa, alturaCaixa), "Instructions:");
        // Each label is tamBotao wide and centred in the panel. Row n sits at n * (alturaBotao +
        // espacamento) + 40, so with height 20 and spacing 5, row 2 starts at 90.
        GUI.Label(new Rect((tamCaixa - tamBotao) / 2, 40, tamBotao, alturaBotao), "W,A,S,D ....... Walk");
        GUI.Label(new Rect((tamCaixa - tamBotao) / 2, alturaBotao + espacamento + 40, tamBotao, alturaBotao), "Space ......... Jump");
        GUI.Label(new Rect((tamCaixa - tamBotao) / 2, 2 * alturaBotao + 2 * espacamento + 40, tamBotao, alturaBotao), "Mouse(Left) ... Light Torch");
        GUI.Label(new Rect((tamCaixa - tamBotao) / 2, 3 * alturaBotao + 3 * espacamento + 40, tamBotao, alturaBotao), "Mouse(Right) .. Extinguich Torch");
        GUI.Label(new Rect((tamCaixa - tamBotao) / 2, 4 * alturaBotao + 4 * espacamento + 40, tamBotao, alturaBotao), "O ......... Mouse Sensitivity Up");
        GUI.Label(new Rect((tamCaixa - tamBotao) / 2, 5 * alturaBotao + 5 * espacamento + 40, tamBotao, alturaBotao), "P ......... Mouse Sensitivity Down");
        GUI.Label(new Rect((tamCaixa - tamBotao) / 2, 6 * alturaBotao + 6 * espacamento + 40, tamBotao, alturaBotao), "Hold the mouse buttons");
        GUI.Label(new Rect((tamCaixa - tamBotao) / 2, 7 * alturaBotao + 7 * espacamento + 40, tamBotao, alturaBotao), "and walk near the torches");
        GUI.Label(new Rect((tamCaixa - tamBotao) / 2, 8 * alturaBotao + 8 * espacamento + 40, tamBotao, alturaBotao), "to light or extinguish the fire");
        GUI.Label(new Rect((tamCaixa - tamBotao) / 2, 9 * alturaBotao + 9 * espacamento + 40, tamBotao, alturaBotao), "           Objective : ");
        GUI.Label(new Rect((tamCaixa - tamBotao) / 2, 10 * alturaBotao + 10 * espacamento + 40, tamBotao, alturaBotao), "1-Find the treasure chest.");
        GUI.Label(new Rect((tamCaixa - tamBotao) / 2, 11 * alturaBotao + 11 * espacamento + 40, tamBotao, alturaBotao), "2-Run back to the starting point.");
        GUI.EndGroup();
        // The button is as wide as the panel, 30 high and 30 pixels below its bottom edge.
        // GUI.Button returns true in the call that registers the click.
        if (GUI.Button(new Rect(Screen.width / 2f - tamCaixa / 2, Screen.height / 2f - alturaCaixa / 2 + alturaCaixa + 30, tamCaixa, 30), "Start!"))
        {
            Application.LoadLevel("labirinto");
        }
    }

    public virtual void Main()
    {
    }
}
