namespace alraFen.liveChord.Properties
{
    /// <summary>
    /// The program's own images and the font files it installs, read from
    /// alraFen.liveChord.Properties.Resources.resources.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("alraFen.liveChord.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static byte[] Anonymous
        {
            get
            {
                object obj = ResourceManager.GetObject("Anonymous", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] Arial
        {
            get
            {
                object obj = ResourceManager.GetObject("Arial", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] Everson_Latin
        {
            get
            {
                object obj = ResourceManager.GetObject("Everson_Latin", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] Excalibur
        {
            get
            {
                object obj = ResourceManager.GetObject("Excalibur", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] Newport_Gothic
        {
            get
            {
                object obj = ResourceManager.GetObject("Newport_Gothic", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] Verdana
        {
            get
            {
                object obj = ResourceManager.GetObject("Verdana", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] georgia
        {
            get
            {
                object obj = ResourceManager.GetObject("georgia", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] BPmono
        {
            get
            {
                object obj = ResourceManager.GetObject("BPmono", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] LiberationMono_Regular
        {
            get
            {
                object obj = ResourceManager.GetObject("LiberationMono_Regular", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] MODENINE
        {
            get
            {
                object obj = ResourceManager.GetObject("MODENINE", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] saxmono
        {
            get
            {
                object obj = ResourceManager.GetObject("saxmono", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] SVBasicManual
        {
            get
            {
                object obj = ResourceManager.GetObject("SVBasicManual", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static global::System.Drawing.Bitmap bottom_short_bg
        {
            get
            {
                object obj = ResourceManager.GetObject("bottom_short_bg", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap bottom_tool_panel_80_bg
        {
            get
            {
                object obj = ResourceManager.GetObject("bottom_tool_panel_80_bg", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap menubg
        {
            get
            {
                object obj = ResourceManager.GetObject("menubg", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap play_button_normal
        {
            get
            {
                object obj = ResourceManager.GetObject("play_button_normal", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap titlebg
        {
            get
            {
                object obj = ResourceManager.GetObject("titlebg", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap send_message
        {
            get
            {
                object obj = ResourceManager.GetObject("send_message", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
