/*
 * Declares stream and position event delegates that take sender and AudioEventArgs, plus an
 * input/output device-type enum.
 */
namespace BririRa
{
	public delegate void StreamEnd(object sender, AudioEventArgs e);

	public delegate void EndOfTheStream(object sender, AudioEventArgs e);

	public delegate void PositionChanged(object sender, AudioEventArgs e);

	public enum AudioDeviceType
	{
		Input,
		Output
	}
}
