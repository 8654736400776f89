// Stand-in for the host platform's Symfonia.Common.Subjects.User namespace: the library imports it (KDFEmployeeEventsServices.cs) but calls nothing from it, so it only holds this marker.
namespace Symfonia.Common.Subjects.User
{
	internal static class NamespaceMarker
	{
	}
}
