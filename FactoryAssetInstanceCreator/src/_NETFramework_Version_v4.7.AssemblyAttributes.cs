using System;
using System.Reflection;
[assembly: global::System.Reflection.AssemblyCompanyAttribute("Example Corp.")]
[assembly: global::System.Reflection.AssemblyCopyrightAttribute("Copyright © Example Corp.")]
[assembly: global::System.Reflection.AssemblyFileVersionAttribute("24.1.0.26")]
[assembly: global::System.Reflection.AssemblyInformationalVersionAttribute("24.1.0.26")]
[assembly: global::System.Reflection.AssemblyProductAttribute("FactoryAssetInstanceCreator")]
[assembly: global::System.Reflection.AssemblyTitleAttribute("FactoryAssetInstanceCreator")]
[assembly: global::System.Runtime.Versioning.TargetFrameworkAttribute(".NETFramework,Version=v4.7", FrameworkDisplayName = ".NET Framework 4.7")]
[assembly: global::System.Reflection.AssemblyVersionAttribute("24.1.0.26")]
