// Stand-in for the highlighting effect: a component with nothing to draw.
public class HighlighterFlashing : UnityEngine.MonoBehaviour
{
}
