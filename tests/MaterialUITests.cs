/*
 * Checks two MaterialUI helpers directly, without the game host.
 */
using MaterialUI;
using UnityEngine;
using Xunit;

public class MaterialUITests
{
	[Fact]
	public void IconDecoder_TurnsEscapesIntoCharacters_AndNullIntoEmpty()
	{
		// Decode turns a backslash-u escape into its single character and turns null into an empty
		// string.
		Assert.Equal("\ue5cd close", IconDecoder.Decode("\\ue5cd close"));
		Assert.Equal(string.Empty, IconDecoder.Decode(null));
	}

	[Fact]
	public void Utils_ScreenDiagonalInInches_AndBoolOnlySetsTrue()
	{
		// sqrt(1920² + 1080²) ≈ 2202.9 pixels, and 2202.9 / 441 ≈ 4.995 inches; with no arguments
		// the expected diagonal is 720 by 1280 at 320, about 4.589. SetBoolValueIfTrue never
		// clears a flag.
		Assert.Equal(4.995f, Utils.GetScreenDiagonal(new Vector2(1920, 1080), 441), 3);
		Assert.Equal(Mathf.Sqrt(720 * 720 + 1280 * 1280) / 320f, Utils.GetScreenDiagonal(), 3);
		bool flag = false;
		Utils.SetBoolValueIfTrue(ref flag, true);
		Utils.SetBoolValueIfTrue(ref flag, false);
		Assert.True(flag);
	}
}
