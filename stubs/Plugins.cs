// Stand-ins for TMPro, CodeControl and SQLite4Unity3d: the project's files name them in a using
// directive and take nothing from them, so each is an empty namespace.
namespace TMPro
{
}

namespace CodeControl
{
}

namespace SQLite4Unity3d
{
}
