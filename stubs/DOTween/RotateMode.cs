// Stand-in for DOTween's RotateMode.
namespace DG.Tweening
{
    public enum RotateMode
    {
        Fast,
        LocalAxisAdd
    }
}
