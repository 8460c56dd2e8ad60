// Stand-in for DMSoft SkinCrafter .NET, the commercial window-skinning engine (not served by any
// package registry). It has only the members the shell's SkinningManager calls. It skins nothing:
// windows keep their own look. Every call reports success (0, S_OK), except ApplySkin, which
// reports S_FALSE ("no skin loaded"), as the engine does when it has no skin to apply.
using System.IO;

namespace DMSoft
{
    public class SkinCrafter
    {
        public const int S_OK = 0;
        public const int S_FALSE = 1;
        public const int UNDECORATED = 0;

        public static int Init()
        {
            return S_OK;
        }

        public static int Terminate()
        {
            return S_OK;
        }

        public int InitLicenKeys(string userName, string organization, string email, string key)
        {
            return S_OK;
        }

        public int InitDecoration(bool decorateAll)
        {
            return S_OK;
        }

        public int DeInitDecoration()
        {
            return S_OK;
        }

        public int LoadSkinFromFile(string fileName)
        {
            return File.Exists(fileName) ? S_OK : S_FALSE;
        }

        public int LoadSkinFromStream(Stream stream)
        {
            return S_OK;
        }

        public int ApplySkin()
        {
            return S_FALSE;
        }

        public int IncludeWnd(int hWnd, bool includeChildren)
        {
            return S_OK;
        }

        public int ExcludeWnd(int hWnd, bool excludeChildren)
        {
            return S_OK;
        }

        public int DoDecorate(int hWnd)
        {
            return S_OK;
        }

        public int DecorateAs(int hWnd, int type)
        {
            return S_OK;
        }

        public int SetCustomSkinWnd(int hWnd, string skinName, bool repaint)
        {
            return S_OK;
        }
    }
}
