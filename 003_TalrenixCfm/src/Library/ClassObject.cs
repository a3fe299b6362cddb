using System.Drawing;
using Talrenix.Imaging;

namespace Talrenix.Cfm.Library
{
    /// <summary>
    /// A data class a crimp can be given, listed in the class combo boxes by its translated name.
    /// </summary>
    public class ClassObject
    {
        /// <summary>
        /// The class ids, in the order of CfmChannel's class list.
        /// </summary>
        public enum Classification
        {
            None,
            Good,
            Bad,
            MissingStrands,
            HI_Insul,
            NoStrip,
            Reject
        }

        private readonly string _name;
        private readonly string _englishName;
        private readonly Classification _classification;

        public ClassObject(string localizedName, string englishName, Classification classification)
        {
            _name = localizedName;
            _englishName = englishName;
            _classification = classification;
        }

        public int ClassID
        {
            get { return (int)_classification; }
        }

        /// <summary>
        /// The name stored in logs, whatever the UI language.
        /// </summary>
        public string ClassNameEnglish
        {
            get { return _englishName; }
        }

        public override string ToString()
        {
            return _name;
        }

        /// <summary>
        /// The trend colour of a class id, from the colour registry.
        /// </summary>
        public static Color GetClassColor(int classId)
        {
            ClassificationColors c = CfmColorRegistry.ClassColors;
            switch ((Classification)classId)
            {
                case Classification.Good: return c.Good;
                case Classification.Bad: return c.Bad;
                case Classification.MissingStrands: return c.MissingStrands;
                case Classification.HI_Insul: return c.HighInsulation;
                case Classification.NoStrip: return c.EmptyCrimp;
                case Classification.Reject: return c.Reject;
                default: return c.Unclassified;
            }
        }
    }
}
