/*
 * Contract for an object carrying a settable integer migration number.
 */
namespace Ixtera.GARVEREN.DAL
{
    public interface IMigrationInfo
    {
        int MigrationNo { get; set; }
    }
}
