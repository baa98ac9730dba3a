namespace Ixletor.Brabevio.Models;


/// <summary>
/// Entities of the host database that the workflows refer to.
/// </summary>
public static class TvEntities
{
}
