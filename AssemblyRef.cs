/// <summary>
/// Holds constant assembly metadata strings; the assembly name and product are built by appending
/// suffixes to a shared prefix, so changing that prefix renames both.
/// </summary>
internal class AssemblyRef	
{
	public const string BaseResourceName = "Infragistics.Documents.Core.strings";

	internal const string AssemblyPrefix = @"Infragistics" + "4";
	internal const string AssemblyName = AssemblyPrefix + @".Documents.Core.v12.1";
	internal const string AssemblyProduct = AssemblyPrefix + @".Documents.Core";
	internal const string AssemblyDescriptionBase = @"Infragistics Document Core class library";
	internal const string Configuration = "Release";
	internal const string ProductTitleSuffix = @"" + "";

	public AssemblyRef () { }
}
