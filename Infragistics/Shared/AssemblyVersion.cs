/*
 * Holds version and branding constants; the private constructor stops instances, so the members
 * are read only as constants.
 */
namespace Infragistics.Shared {
    internal sealed class AssemblyVersion {
		public const string MajorMinor = @"12.1";
		public const string Build = @"20121";
		public const string Revision = @"2038";
		/// <summary>
		/// Spells out MajorMinor, Build and Revision joined by dots as a literal, so editing one
		/// part means updating this too.
		/// </summary>
		public const string Version = @"12.1.20121.2038";
		public const string ToolBoxBitmapFolder = @"ToolboxBitmaps.CLR2.";
		public const string CompanyName = @"Infragistics Inc.";
		public const string EndCopyrightYear = @"2012";
		public const string SatelliteContractVersion = @"" + "12.1.0.0" + "";
		public const string Configuration = @"Release";
        private AssemblyVersion() { }
    }
}
