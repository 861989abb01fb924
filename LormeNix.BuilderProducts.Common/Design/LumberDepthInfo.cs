/*
 * Stores a nominal and a design lumber depth together with a display string fixed at construction;
 * for example, 10 and 9.25 give 10 (9.25").
 */
namespace LormeNix.BuilderProducts.Common.Design
{
    public sealed class LumberDepthInfo
    {
        private readonly float _nominalDepth;
        private readonly float _designDepth;

        private readonly string _displayDepth;

        public LumberDepthInfo(float nominalDepth, float designDepth)
        {
            _nominalDepth = nominalDepth;
            _designDepth = designDepth;
            // string.Format uses the current culture, so the decimal separator follows it. Unlike
            // the thickness and width strings, no x follows the nominal value.
            _displayDepth = string.Format("{0} ({1}\")", _nominalDepth, _designDepth);
        }

        public float NominalDepth
        {
            get
            {
                return _nominalDepth;
            }
        }

        public float DesignDepth
        {
            get
            {
                return _designDepth;
            }
        }

        public string DisplayDepth
        {
            get
            {
                return _displayDepth;
            }
        }
    }
}
