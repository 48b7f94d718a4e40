/// <summary>
/// Implemented by every script whose state is saved; DataPersistenceManager hands each one the game
/// data on load and on save.
/// </summary>
public interface IDataPersistence
{
    void LoadData(GameData data);

    void SaveData(ref GameData data);
}
