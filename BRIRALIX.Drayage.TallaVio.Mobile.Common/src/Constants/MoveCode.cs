/*
 * Groups fixed codes and fallback values for moves in nested classes that hold only constants: a
 * tank equipment code, a bobtail move type and default placeholders.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Common.Constants
{
    public class MoveCode
    {
        public class EquipmentType
        {
            public const string TankCode = "TNK";
        }


        public class MoveType
        {
            public const string BobTailCode = "ABT";
        }

        public class DefaultValue
        {
            public const string CodeDefault = "New";
            public const int IdDefault = 666;
            public const int ValuePickerDefault = 9999;
        }
    }
    
}
