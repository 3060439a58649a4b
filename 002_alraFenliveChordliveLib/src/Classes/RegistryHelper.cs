/*
 * Declares RegistryHelper as a public class with no members.
 */
namespace alraFen.liveChord.liveLib.Classes
{
	public class RegistryHelper
	{
	}
}
