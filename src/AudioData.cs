namespace Torsato.Adventure
{
	// One sound to play or stop: its clip's path, background music or effect, and whether it loops.
	public class AudioData
	{
		public enum AudioType
		{
			bgm,
			se,
		}

		public enum AudioState
		{
			play,
			stop,
		}

		public string path;
		public AudioType type;
		public AudioState state;
		public bool loop;
		public int channel;

		public AudioData(string path,AudioType type,AudioState state,bool loop,int channel)
		{
			this.path=path;
			this.type=type;
			this.state=state;
			this.loop=loop;
			this.channel=channel;
		}
	}
}
