/*
 * Stores a nominal and a design lumber thickness together with a display string built once in the
 * constructor; for example, 2 and 1.5 give 2x (1.5").
 */
namespace LormeNix.BuilderProducts.Common.Design
{
    public sealed class LumberThicknessInfo
    {
        private readonly float _nominalThickness;
        private readonly float _designThickness;

        private readonly string _displayThickness;

        public LumberThicknessInfo(float nominalThickness, float designThickness)
        {
            _nominalThickness = nominalThickness;
            _designThickness = designThickness;
            // The x suffix follows the nominal number directly. Numbers are formatted with the
            // current culture, so 1.5 may appear with a comma as its separator.
            _displayThickness = string.Format("{0}x ({1}\")", _nominalThickness, _designThickness);
        }

        public float NominalThickness
        {
            get
            {
                return _nominalThickness;
            }
        }

        public float DesignThickness
        {
            get
            {
                return _designThickness;
            }
        }

        public string DisplayThickness
        {
            get
            {
                return _displayThickness;
            }
        }
    }
}
