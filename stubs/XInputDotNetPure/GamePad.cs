// Stand-in for the XInput pad library: no pad is connected unless the host connects one and sets
// its state; the last vibration set on each pad is kept where the host can read it.
namespace XInputDotNetPure
{
	public enum PlayerIndex { One, Two, Three, Four }

	public enum ButtonState { Pressed, Released }

	public struct GamePadButtons
	{
		public ButtonState A, B;
	}

	public struct GamePadThumbStick
	{
		public float X, Y;
	}

	public struct GamePadThumbSticks
	{
		public GamePadThumbStick Left;
	}

	public struct GamePadState
	{
		public bool IsConnected;
		public GamePadButtons Buttons;
		public GamePadThumbSticks ThumbSticks;
	}

	public static class GamePad
	{
		static readonly GamePadState[] states = new GamePadState[4];
		/// <summary>The last (left, right) vibration set on each pad, for the host to read.</summary>
		public static readonly float[,] Vibration = new float[4, 2];

		static bool Valid(PlayerIndex i) { return i >= PlayerIndex.One && i <= PlayerIndex.Four; }

		public static GamePadState GetState(PlayerIndex index)
		{
			if (!Valid(index) || !states[(int)index].IsConnected)
				return new GamePadState { Buttons = new GamePadButtons { A = ButtonState.Released, B = ButtonState.Released } };
			return states[(int)index];
		}

		public static void SetVibration(PlayerIndex index, float left, float right)
		{
			if (!Valid(index)) return;
			Vibration[(int)index, 0] = left;
			Vibration[(int)index, 1] = right;
		}

		/// <summary>Host: connects the pad and sets what it reads: sticks and buttons A and B.</summary>
		public static void Set(PlayerIndex index, float x = 0, float y = 0, bool a = false, bool b = false)
		{
			states[(int)index] = new GamePadState {
				IsConnected = true,
				Buttons = new GamePadButtons { A = a ? ButtonState.Pressed : ButtonState.Released, B = b ? ButtonState.Pressed : ButtonState.Released },
				ThumbSticks = new GamePadThumbSticks { Left = new GamePadThumbStick { X = x, Y = y } }
			};
		}

		/// <summary>Host: disconnects every pad and forgets the vibrations.</summary>
		public static void Clear()
		{
			System.Array.Clear(states, 0, 4);
			System.Array.Clear(Vibration, 0, 8);
		}
	}
}
