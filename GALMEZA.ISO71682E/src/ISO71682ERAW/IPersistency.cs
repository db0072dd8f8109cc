/*
 * Declares loading from and saving to text streams; Load can update the caller's line counter
 * through its ref parameter.
 */
using System.IO;
namespace GALMEZA.ISO71682ERAW
{
    internal interface IPersistency
    {
        void Load( StreamReader stream, ref int currentLine );
        void Save( StreamWriter stream );
    }

}
