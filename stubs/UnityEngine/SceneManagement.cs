// Stand-in for Unity's SceneManagement and Purchasing namespaces: no scene is written here, so loading one only
// prints its index; Purchasing is named by Gerage and nothing of it is called.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            Debug.Log("LoadScene " + sceneBuildIndex);
            return new AsyncOperation();
        }
    }
}

namespace UnityEngine.Purchasing { }
