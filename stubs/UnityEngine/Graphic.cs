// Stand-in for UnityEngine.UI.Graphic: a colour and a material; nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        private static Material defaultMaterial;

        public static Material defaultGraphicMaterial => defaultMaterial ??= new Material();

        public Color color { get; set; } = Color.white;
        public Material material { get; set; }
    }
}
