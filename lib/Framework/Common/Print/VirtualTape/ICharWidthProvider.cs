/*
 * Tells how many width units one character takes on the tape.
 */
namespace Brarovo.Framework.Common.Print.VirtualTape
{
    public interface ICharWidthProvider
    {
        int GetWidth(char c);
    }
}
