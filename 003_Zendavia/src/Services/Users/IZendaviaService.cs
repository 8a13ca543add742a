/*
 * Contract for acting on an owned inventory game: launching it synchronously, and installing or
 * deleting it asynchronously.
 */
using Zendavia.Models.Accounts.Inventories;
using System.Threading.Tasks;

namespace Zendavia.Services.Users;

public interface IZendaviaService
{
    void Play(InventoryGame inventoryGame);
    Task Install(InventoryGame inventoryGame);
    Task Delete(InventoryGame inventoryGame);
}
