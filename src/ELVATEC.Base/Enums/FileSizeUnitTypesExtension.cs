/*
 * Converts a FileSizeUnitTypes value into the decimal number of bytes in one unit, using binary
 * steps of 1024.
 */
namespace ELVATEC.Base.Enums
{
    using System;

    public static class FileSizeUnitTypesExtension
    {
        public static decimal Multiplier(this FileSizeUnitTypes val)
        {
            var multiplier = new decimal(1);
            switch (val)
            {
                case FileSizeUnitTypes.MB:
                    {
                        // 1048576 is 1024 * 1024, so 5 MB times this gives 5242880 bytes.
                        multiplier = new decimal(1048576);

                        break;
                    }

                case FileSizeUnitTypes.KB:
                    {
                        multiplier = new decimal(1024);
                        break;
                    }

                case FileSizeUnitTypes.Bytes:
                    {
                        multiplier = new decimal(1);
                        break;
                    }


                // Any other value, including an undefined integer cast to the enum, throws
                // ArgumentException with a localized message.
                default:
                    {
                        throw new ArgumentException(Resources.Invalid_file_size_unit);
                    }
            }

            return multiplier;
        }
    }
}
