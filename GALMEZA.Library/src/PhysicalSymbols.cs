/*
 * Holds display strings for units and symbols as constants in an abstract class, which is only
 * referenced by name; the strings use a dot operator and superscript characters rather than ASCII,
 * so output needs an encoding and font that carry them.
 */
namespace GALMEZA.Library
{
    public abstract class PhysicalSymbols
    {
        public const string MicrogrammsPerCubicMeter = "μg∙mˉ³";
        public const string KilogrammsPerCubicMeter = "kg∙mˉ³";
        public const string Degree = "°";
        public const string MetersPerSecond = "m∙sˉ¹";
        public const string CubicMeterPerSecond = "m³∙sˉ¹";
        public const string GrammesPerSecond = "g∙sˉ¹";
        public const string GrammesPerSecondPerMeter = "g∙sˉ¹∙mˉ¹";
        public const string Delta = "Δ";
        public const string HourPerYear = "h∙rokˉ¹";
        public const string HourPerDay = "h∙denˉ¹";
        public const string CelsiusDegree = "°C";
    }
}
