namespace Quasaren.Forms
{
    /// <summary>A tree that can show one object's node expanded and the others collapsed.</summary>
    public interface ICollapsingNodes
    {
        void OnlyOneExpand(object obj);
    }
}
