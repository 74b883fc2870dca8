namespace EvtaLor.Properties
{
	/// <summary>
	///   一个强类型的资源类，用于查找本地化的字符串等。
	/// </summary>
	// 此类是由 StronglyTypedResourceBuilder
	// 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
	// 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
	// (以 /str 作为命令选项)，或重新生成 VS 项目。
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal class Resources
	{
		/// <summary>
		/// Created on first use of ResourceManager and kept for the life of the process.
		/// </summary>
		private static global::System.Resources.ResourceManager resourceMan;
		/// <summary>
		/// Null until Culture is set; a null culture makes every lookup use the current thread's
		/// CurrentUICulture.
		/// </summary>
		private static global::System.Globalization.CultureInfo resourceCulture;
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Resources()
		{
		}
		/// <summary>
		///   返回此类使用的缓存的 ResourceManager 实例。
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				// No lock guards this check, so concurrent first calls may each build a manager;
				// the last assignment is the one kept.
				if ((object.ReferenceEquals(resourceMan, null)))
				{
					// The base name must match the embedded resources name, namespace plus file
					// name, or every lookup below fails.
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EvtaLor.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		/// <summary>
		///   使用此强类型资源类，为所有资源查找
		///   重写当前线程的 CurrentUICulture 属性。
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			// Applies to every property below, since each passes resourceCulture to its lookup.
			set
			{
				resourceCulture = value;
			}
		}
		/// <summary>
		///   查找类似 System.Drawing.Bitmap 的 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		internal static global::System.Drawing.Bitmap but_file
		{
			get
			{
				// The key must match the .resx entry name exactly; a renamed entry is only noticed
				// at run time. The cast throws if the entry holds another type.
				object obj = ResourceManager.GetObject("but_file", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		/// <summary>
		///   查找类似 System.Drawing.Bitmap 的 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		internal static global::System.Drawing.Bitmap but_file_down
		{
			get
			{
				object obj = ResourceManager.GetObject("but_file_down", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		/// <summary>
		///   查找类似 System.Drawing.Bitmap 的 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		internal static global::System.Drawing.Bitmap but_text
		{
			get
			{
				object obj = ResourceManager.GetObject("but_text", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		/// <summary>
		///   查找类似 System.Drawing.Bitmap 的 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		internal static global::System.Drawing.Bitmap but_text_down
		{
			get
			{
				object obj = ResourceManager.GetObject("but_text_down", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		/// <summary>
		///   查找类似 System.Drawing.Bitmap 的 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		internal static global::System.Drawing.Bitmap but_white
		{
			get
			{
				object obj = ResourceManager.GetObject("but_white", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		/// <summary>
		///   查找类似 System.Drawing.Bitmap 的 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		internal static global::System.Drawing.Bitmap but_white_down
		{
			get
			{
				object obj = ResourceManager.GetObject("but_white_down", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		/// <summary>
		///   查找类似 System.Drawing.Bitmap 的 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		internal static global::System.Drawing.Bitmap but_yellow
		{
			get
			{
				object obj = ResourceManager.GetObject("but_yellow", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		/// <summary>
		///   查找类似 System.Drawing.Bitmap 的 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		internal static global::System.Drawing.Bitmap but_yellow_down
		{
			get
			{
				object obj = ResourceManager.GetObject("but_yellow_down", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		/// <summary>
		///   查找类似 System.IO.UnmanagedMemoryStream 的 System.IO.UnmanagedMemoryStream 的本地化资源。
		/// </summary>
		internal static System.IO.UnmanagedMemoryStream entendu
		{
			get
			{
				// Read through GetStream, which yields an UnmanagedMemoryStream over the embedded
				// data.
				return ResourceManager.GetStream("entendu", resourceCulture);
			}
		}
		/// <summary>
		///   查找类似 System.Drawing.Icon 的 System.Drawing.Icon 的本地化资源。
		/// </summary>
		internal static global::System.Drawing.Icon icon
		{
			get
			{
				// Assigned to form Icon properties, so the entry must hold an icon, not a bitmap.
				object obj = ResourceManager.GetObject("icon", resourceCulture);
				return ((global::System.Drawing.Icon)(obj));
			}
		}
		/// <summary>
		///   查找类似 System.Drawing.Bitmap 的 System.Drawing.Bitmap 的本地化资源。
		/// </summary>
		internal static global::System.Drawing.Bitmap logo
		{
			get
			{
				object obj = ResourceManager.GetObject("logo", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
		/// <summary>
		///   查找类似 System.IO.UnmanagedMemoryStream 的 System.IO.UnmanagedMemoryStream 的本地化资源。
		/// </summary>
		internal static System.IO.UnmanagedMemoryStream telecharge
		{
			get
			{
				return ResourceManager.GetStream("telecharge", resourceCulture);
			}
		}
	}
}
