/*
 * Declares an empty type with no members, so it carries no data or behaviour.
 */
namespace TapForTap.API
{
	public class Plugin
	{
	}
}
