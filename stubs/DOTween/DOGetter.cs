// Stand-in for DOTween's DOGetter.
namespace DG.Tweening
{
    public delegate T DOGetter<out T>();
}
