// Stand-in for the DOTween tweening library: src/ imports DG.Tweening but calls none of it.
namespace DG.Tweening
{
}
