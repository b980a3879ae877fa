// Stand-in for the engine maker's standard assets: the scripts only import the namespace.
namespace UnityStandardAssets
{
}
