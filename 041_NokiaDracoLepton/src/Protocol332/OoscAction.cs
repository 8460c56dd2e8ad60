/*
 * Actions numbered 0 to 4; NofActions, 5, equals their count.
 */
namespace Nokia.Draco.Lepton.Protocol332
{
    internal enum OoscAction
    {
        Nothing = 0,
        Write = 1,
        Read = 2,
        Erase = 3,
        Commit = 4,
        NofActions = 5
    }
}
