/*
 * Holds one shared static music state, whose only value is NONE.
 */
namespace Telretor.Audio
{
	public class Music
	{
		public enum State {NONE}

		public static State state;
	}
}
