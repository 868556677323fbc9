// Stand-in for DOTween (DG.Tweening): LORVARELGameBlockUI imports the namespace and calls nothing in it.
namespace DG.Tweening {}
