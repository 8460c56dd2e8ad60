/*
 * The internal layers of the Sirrah libraries that the crash file code imports (base, Fuse
 * adaptation, test abstraction layer machine, Tardis); nothing of theirs is used.
 */
namespace Nokia.Sirrah.Base
{
}

namespace Nokia.Sirrah.Fuse
{
}

namespace Nokia.Sirrah.Tal.Machine
{
}

namespace Nokia.Sirrah.Tardis
{
}
