/*
 * Declares two platform hooks that pass a file's bytes by file name.
 */
namespace pelbeVo
{
    public interface ISaveFile
    {
        string SaveFiles(string filename, byte[] bytes);
        byte[] GetfileByte(string filename);
    }
}
