namespace SelviNix.EvdaRo.UserPropertiesConfig
{
	
	
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
	internal sealed partial class SUserPropertiesConfig : global::System.Configuration.ApplicationSettingsBase
	{
		
		private static SUserPropertiesConfig defaultInstance = ((SUserPropertiesConfig)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new SUserPropertiesConfig())));
		
		public static SUserPropertiesConfig Default
		{
			get
			{
				return defaultInstance;
			}
		}
		
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("DynamicUserPropertiesConfigForDrawing.cs")]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string UserPropertiesConfigForDrawingFileName
		{
			get
			{
				return ((string)(this["UserPropertiesConfigForDrawingFileName"]));
			}
		}
		
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("DynamicUserPropertiesConfigForAssembly.cs")]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string UserPropertiesConfigForAssemblyFileName
		{
			get
			{
				return ((string)(this["UserPropertiesConfigForAssemblyFileName"]));
			}
		}
		
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("DynamicUserPropertiesConfigForDetail.cs")]
		public string UserPropertiesConfigForDetailFileName
		{
			get
			{
				return ((string)(this["UserPropertiesConfigForDetailFileName"]));
			}
			set
			{
				this["UserPropertiesConfigForDetailFileName"] = value;
			}
		}
	}
}
