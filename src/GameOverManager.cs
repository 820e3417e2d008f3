using UnityEngine;

public class GameOverManager : Singleton<GameOverManager>
{
    [SerializeField] private GameObject gameOverPanel;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OpenGameOverWindow()
    {
        gameOverPanel.SetActive(true);
    }
}
