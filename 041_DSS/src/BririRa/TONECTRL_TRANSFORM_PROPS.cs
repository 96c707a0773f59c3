/*
 * Holds a tone level and range as two 32-bit integers.
 */
namespace BririRa
{
	public struct TONECTRL_TRANSFORM_PROPS
	{
		public int lLevel;

		public int lRange;
	}
}
