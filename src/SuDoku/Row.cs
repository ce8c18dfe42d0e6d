/*
 * Row and Box are CellCollection subclasses that add no members.
 */
namespace SuDoku
{
    public class Row : CellCollection
    {
    }

    public class Box : CellCollection
    {
    }
}
