// Stand-in for the host platform's Symfonia.Common.Tools namespace: the library imports it (KDFEmployeeEventsServices.cs) but calls nothing from it, so it only holds this marker.
namespace Symfonia.Common.Tools
{
	internal static class NamespaceMarker
	{
	}
}
