/*
 * Three values, numbered 0 to 2, for an all-events setting.
 */
namespace Simpler.Championships.Service.Transport
{
	public enum AllEventsMode
	{
		Best = 0,
		First = 1,
		Off = 2,
	}
}
