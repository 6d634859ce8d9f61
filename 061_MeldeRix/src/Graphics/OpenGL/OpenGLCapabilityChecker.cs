using System;
using OpenTK.Graphics.OpenGL;
using TK = OpenTK.Graphics.OpenGL.GL;

namespace MeldeRix.Graphics.OpenGL
{
    /// <summary>
    /// Tells which ways of storing geometry the current OpenGL context offers. Read it with the
    /// context current; the answer is taken from the first context asked.
    /// </summary>
    public static class OpenGLCapabilityChecker
    {
        private static bool? canUseVBOs;
        private static bool? canUseMultisampling;
        private static bool? canLightModelColorControl;

        private static bool HasVersionOrExtension(Version minimum, string extension)
        {
            string version = TK.GetString(StringName.Version) ?? string.Empty;
            string extensions = TK.GetString(StringName.Extensions) ?? string.Empty;
            Version parsed;
            string number = version.Split(' ')[0];
            return (Version.TryParse(number, out parsed) && parsed >= minimum) || extensions.Contains(extension);
        }

        /// <summary>Vertex buffer objects: OpenGL 1.5 or the ARB_vertex_buffer_object extension.</summary>
        public static bool CanUseVBOs
        {
            get
            {
                if (!canUseVBOs.HasValue)
                    canUseVBOs = HasVersionOrExtension(new Version(1, 5), "GL_ARB_vertex_buffer_object");
                return canUseVBOs.Value;
            }
        }

        /// <summary>Multisampling: OpenGL 1.3 or the ARB_multisample extension.</summary>
        public static bool CanUseMultisampling
        {
            get
            {
                if (!canUseMultisampling.HasValue)
                    canUseMultisampling = HasVersionOrExtension(new Version(1, 3), "GL_ARB_multisample");
                return canUseMultisampling.Value;
            }
        }

        /// <summary>Separate specular colour: OpenGL 1.2 or the EXT_separate_specular_color extension.</summary>
        public static bool CanLightModelColorControl
        {
            get
            {
                if (!canLightModelColorControl.HasValue)
                    canLightModelColorControl = HasVersionOrExtension(new Version(1, 2), "GL_EXT_separate_specular_color");
                return canLightModelColorControl.Value;
            }
        }

        /// <summary>Display lists are part of every OpenGL version with the fixed pipeline.</summary>
        public static bool CanUseDisplayLists
        {
            get { return true; }
        }
    }
}
