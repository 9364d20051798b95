// Stand-in for CSharpGL, an OpenGL rendering library that no package registry here serves.
// It is a plain stand-in: it draws nothing real. The canvas is an ordinary UserControl that raises
// OpenGLDraw when it paints; GL calls, actions and picking do nothing (nothing is ever picked).
// Only the members that ModelPanel, its designer file and CubeNode use are here.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CSharpGL
{
    public enum RenderTrigger
    {
        TimerBased,
    }

    public class WinGLCanvas : UserControl, ISupportInitialize
    {
        public byte AccumAlphaBits { get; set; }
        public byte AccumBits { get; set; }
        public byte AccumBlueBits { get; set; }
        public byte AccumGreenBits { get; set; }
        public byte AccumRedBits { get; set; }
        public byte StencilBits { get; set; }
        /// <summary>
        /// RenderTrigger and TimerTriggerInterval are only stored in this stub, so OpenGLDraw comes
        /// only when Windows Forms repaints the control; in CSharpGL a TimerBased trigger redraws
        /// on that interval.
        /// </summary>
        public RenderTrigger RenderTrigger { get; set; }
        public int TimerTriggerInterval { get; set; }
        public bool UpdateContextVersion { get; set; }

        public event PaintEventHandler OpenGLDraw;

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            OpenGLDraw?.Invoke(this, e);
        }
    }

    public struct vec3
    {
        public float x;
        public float y;
        public float z;

        public vec3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static vec3 operator +(vec3 a, vec3 b)
        {
            return new vec3(a.x + b.x, a.y + b.y, a.z + b.z);
        }
    }

    public struct vec4
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public vec4(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }
    }

    public static class ColorHelper
    {
        public static vec4 ToVec4(Color color)
        {
            return new vec4(color.R / 255.0f, color.G / 255.0f, color.B / 255.0f, color.A / 255.0f);
        }
    }

    // Target of `using Math = CSharpGL.Mathf;` in ControlModuleClass.23.cs, which calls nothing on it.
    public static class Mathf
    {
    }

    public class GL
    {
        public const uint GL_DEPTH_BUFFER_BIT = 0x00000100;
        public const uint GL_STENCIL_BUFFER_BIT = 0x00000400;
        public const uint GL_COLOR_BUFFER_BIT = 0x00004000;

        public static GL Instance { get; } = new GL();

        /// <summary>
        /// ClearColor and Clear do nothing in this stub, whereas CSharpGL hands them to OpenGL's
        /// glClearColor and glClear.
        /// </summary>
        public void ClearColor(float red, float green, float blue, float alpha) { }
        public void Clear(uint mask) { }
    }

    public enum CameraType
    {
        Perspective,
    }

    public class Camera
    {
        /// <summary>
        /// This stub keeps only the aspect ratio and ignores position, target, up and camera type,
        /// which CSharpGL's camera holds.
        /// </summary>
        public Camera(vec3 position, vec3 target, vec3 up, CameraType cameraType, int width, int height)
        {
            AspectRatio = (float)width / height;
        }

        public float AspectRatio { get; set; }
    }

    public interface IPickable
    {
    }

    public class SceneNodeBase : IPickable
    {
        public List<SceneNodeBase> Children { get; } = new List<SceneNodeBase>();
        public vec3 WorldPosition { get; set; }
        public float RotationAngle { get; set; }
        public vec3 RotationAxis { get; set; }
    }

    public class Scene
    {
        public Scene(Camera camera)
        {
            Camera = camera;
        }

        public Camera Camera { get; set; }
        public SceneNodeBase RootNode { get; set; }
    }

    public class Viewport
    {
        public static Viewport GetCurrent()
        {
            return new Viewport();
        }
    }

    public class ActionParams
    {
        public ActionParams(Viewport viewport) { }
    }

    public abstract class ActionBase
    {
        public abstract void Act(ActionParams param);
    }

    public class TransformAction : ActionBase
    {
        public TransformAction(SceneNodeBase rootNode) { }
        /// <summary>
        /// Act does nothing here, unlike CSharpGL's transform and render actions.
        /// </summary>
        public override void Act(ActionParams param) { }
    }

    public class RenderAction : ActionBase
    {
        public RenderAction(Scene scene) { }
        public override void Act(ActionParams param) { }
    }

    public class ActionList
    {
        private readonly List<ActionBase> actions = new List<ActionBase>();

        public void Add(ActionBase action)
        {
            actions.Add(action);
        }

        public void Act(ActionParams param)
        {
            foreach (ActionBase action in actions)
                action.Act(param);
        }
    }

    [Flags]
    public enum PickingGeometryTypes
    {
        Triangle = 1,
        Quad = 2,
    }

    public class PickedGeometry
    {
        public IPickable FromObject { get; set; }
    }

    public class Picking
    {
        public Picking(Scene scene) { }

        // Nothing is drawn, so nothing is under any pixel.
        public PickedGeometry Pick(int x, int y, PickingGeometryTypes pickingGeometryTypes, int width, int height)
        {
            return null;
        }
    }
}
