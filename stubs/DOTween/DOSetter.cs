// Stand-in for DOTween's DOSetter.
namespace DG.Tweening
{
    public delegate void DOSetter<in T>(T pNewValue);
}
