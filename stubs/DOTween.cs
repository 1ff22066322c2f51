// Stand-in for DOTween's namespace, which no registry here serves: Level.cs imports it and uses nothing.
namespace DG.Tweening { }
