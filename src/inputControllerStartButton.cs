public partial class inputController
{
    /// <summary>
    /// Shows or hides the start button; setActor hides it while all four seats are empty.
    /// </summary>
    public void activeStartButton(bool _state)
    {
        startButton.SetActive(_state);
    }
}
