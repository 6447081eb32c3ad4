/*
 * Turns six fixed hex colour strings into a shared static palette of tile colours and hands out
 * the colour picked by pColorId, plus two paler tints of it. The constructor fills the static
 * array, so an instance must be created before the static getters return anything but default
 * colours. After that, every caller reads the same palette.
 */
using UnityEngine;

public class ColorManager
{
    readonly string htmlColor0 = "#D99F6E";
    readonly string htmlColor1 = "#DB99AC";
    readonly string htmlColor2 = "#A6B171";
    readonly string htmlColor3 = "#78B7A7";
    readonly string htmlColor4 = "#85B0D1";
    readonly string htmlColor5 = "#B3A3D6";
    internal static Color32[] arrPanelColor = new Color32[6];
    internal static int pColorId = 0; // パネルの配色
    public ColorManager()
    {
        arrPanelColor[0] = ConvHtmlColor(htmlColor0);
        arrPanelColor[1] = ConvHtmlColor(htmlColor1);
        arrPanelColor[2] = ConvHtmlColor(htmlColor2);
        arrPanelColor[3] = ConvHtmlColor(htmlColor3);
        arrPanelColor[4] = ConvHtmlColor(htmlColor4);
        arrPanelColor[5] = ConvHtmlColor(htmlColor5);
    }
    /// <summary>
    /// HTMLColor⇒RGBA変換し、戻り値を返す
    /// </summary>
    private Color32 ConvHtmlColor(string htmlColor)
    {
        Color color;
        ColorUtility.TryParseHtmlString(htmlColor, out color);
        return color;
    }
    /// <summary>
    /// 色を返却
    /// </summary>
    internal static Color32 GetColor()
    {
        // pColorId indexes the six-entry palette, so it must stay in 0..5; DataManager resets
        // stored values above 5 to 0.
        return arrPanelColor[pColorId];
    }
    /// <summary>
    /// 薄い色を返却
    /// </summary>
    internal static Color32 GetSecondColor()
    {
        // Moves 75% of the way to white per channel: a channel of 100 becomes 100 + 0.75 × 155,
        // about 216.
        return Color.Lerp(arrPanelColor[pColorId], Color.white, 0.75f);
    }
    /// <summary>
    /// 薄い色を返却
    /// </summary>
    internal static Color32 GetSecondColorStatic()
    {
        // Same blend at 90%, so the tint is paler still: a channel of 100 becomes about 240.
        return Color.Lerp(arrPanelColor[pColorId], Color.white, 0.9f);
    }
}
