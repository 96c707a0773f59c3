namespace DSS.PlayerLib
{
	/// <summary>
	/// What a playback control is doing when it is asked (IPlayControl.GetState).
	/// </summary>
	internal interface IPlayState
	{
		PlayState GetState();
	}
}
