/*
 * Holds three named uint constants for use by code inside this assembly.
 */
namespace OptionManagement.dssstd
{
    internal struct StdValue
    {
        public const uint notZeroSize = 99;

        public const uint decimalValue = 1;

        public const uint wordProcessorType = 1;
    }
}
