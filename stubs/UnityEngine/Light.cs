// Stand-in for UnityEngine.Light (plain engine stand-in; lights nothing).
namespace UnityEngine
{
	public partial class Light : Behaviour
	{
	}
}
