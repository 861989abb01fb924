/*
 * Stores a nominal and a design lumber width together with a display string built once in the
 * constructor; for example, 4 and 3.5 give 4x (3.5").
 */
namespace LormeNix.BuilderProducts.Common.Design
{
    public sealed class LumberWidthInfo
    {
        private readonly float _nominalWidth;
        private readonly float _designWidth;

        private readonly string _displayWidth;

        public LumberWidthInfo(float nominalWidth, float designWidth)
        {
            _nominalWidth = nominalWidth;
            _designWidth = designWidth;
            // Uses the same x-suffixed pattern as the thickness string and formats with the
            // current culture. The text never changes after construction because both numbers are
            // readonly.
            _displayWidth = string.Format("{0}x ({1}\")", _nominalWidth, _designWidth);
        }

        public float NominalWidth
        {
            get
            {
                return _nominalWidth;
            }
        }

        public float DesignWidth
        {
            get
            {
                return _designWidth;
            }
        }

        public string DisplayWidth
        {
            get
            {
                return _displayWidth;
            }
        }
    }
}
