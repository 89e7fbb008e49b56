using UnityEngine.SceneManagement;

// The level matrix: whether the battle was started from it, and the way back to it.
public class MatrixManager : Singleton<MatrixManager>
{
    public const string MatrixScene = "Matrix";

    public bool fromMatrix;

    public bool IsMatrixHome()
    {
        return fromMatrix;
    }

    public void BackToMatrixLevel()
    {
        fromMatrix = false;
        SceneManager.LoadScene(MatrixScene);
    }
}
