namespace Nokia.Draco.Valnelio.Protocol332
{
    internal enum pf_oosc_action
    {
        nothing = 0,
        write,
        read,
        erase,
        commit,
        nof
    }
}
