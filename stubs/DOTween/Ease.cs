// Stand-in for DOTween's Ease: the curves that the game names.
namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        InCubic,
        OutQuad
    }
}
