/// <summary>
/// The dialogue scene's scene loader; DialogueManager finds it after the last block.
/// </summary>
public class LoadLevel : SceneUIManager
{
}
