using CSharpGL;

namespace MiviVia.ControlModule.MyControl
{
    /// <summary>
    /// One part of the arm in ModelPanel's scene (index 0 to 7).
    /// </summary>
    public class CubeNode : SceneNodeBase
    {
        private int index;

        public vec3 DiffuseColor { get; set; }

        public static CubeNode Create(int index)
        {
            return new CubeNode { index = index };
        }

        // ModelPanel reads the part's index from the second character, e.g. "#3".
        public override string ToString()
        {
            return "#" + index;
        }
    }
}
