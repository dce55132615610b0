using System;
using System.Collections.Generic;
using Xunit;

// The data files, read through ReadTxtFile as EnemyConLevel and TankAttribute read them.
public class DataTests
{
	static int Int(string key) { return int.Parse(ReadTxtFile.GetValue(key)); }

	[Fact]
	public void EveryLevelHasItsStatsAndACompleteWaveTable()
	{
		for (int li = 1; li <= 24; li++)
		{
			ReadTxtFile.ReadFile("EnemyAttributes");
			for (int e = 1; e <= 4; e++)
				Assert.True(float.Parse(ReadTxtFile.GetValue("Enemy" + e + "Dama" + li)) > 0 && float.Parse(ReadTxtFile.GetValue("Enemy" + e + "HP" + li)) > 0);

			ReadTxtFile.ReadFile("EnmPosition");
			string mode = ReadTxtFile.GetValue(li + "L");
			int groups = Int(li + "B1");
			// Groups of 8 ids: two a wave in "P" (spawn points Pos[1..12]), PF1 at once in "F".
			int perWave = mode == "P" ? 2 : Int(li + "PF1");
			Assert.True(mode == "P" ? groups % 2 == 0 && groups <= 12 : perWave >= 4 && perWave <= 5 && groups >= perWave);
			int spawned = 0;
			HashSet<int> wave = new HashSet<int>();
			for (int i = 1; i <= 8 * groups; i++)
			{
				int id = Int(li + (mode == "P" ? "L" : "LF") + i);
				Assert.InRange(id, 0, 20); // indexes EnemyBorn.Navs, 0 = none
				if (id != 0) { Assert.True(wave.Add(id)); spawned++; }
				if (i % (8 * perWave) == 0)
				{
					Assert.NotEmpty(wave);
					wave.Clear();
					// In "P" the next wave comes, and the last one wins, when the kills reach the
					// enemies spawned so far.
					if (mode == "P")
						Assert.Equal(spawned, Int(li + "D" + i / 8));
				}
			}
			for (int i = 1; i <= groups; i++)
				Assert.True(Int(li + "D" + i) > 0 && (i == groups || Int(li + "R" + i) > 0));
			if (mode == "F")
				Assert.True(Int(li + "PF2") <= 21 && Int(li + "PF3") > 0 && Int(li + "PF4") > 0 && Int(li + "PF5") > 0);
		}
	}

	[Fact]
	public void TankAttributesHoldTenLevelsAtRisingPrices()
	{
		ReadTxtFile.ReadFile("TankAttributes");
		string[] names = { "machinegun", "canister", "cannon", "laser", "flamethrower", "bounce", "HP", "Speed", "Dama" };
		for (int i = 1; i <= 10; i++)
		{
			Assert.True(Int("machinegundama" + i) > 0);
			for (int n = 0; n < names.Length; n++)
			{
				Assert.True(float.Parse(ReadTxtFile.GetValue(names[n] + (n < 6 ? "dama" : "rate") + i)) > 0);
				Assert.True(i == 1 || Int(names[n] + "price" + i) > Int(names[n] + "price" + (i - 1)));
			}
		}
	}

	[Fact]
	public void AMissingKeyMakesTheCallersParseThrow()
	{
		ReadTxtFile.ReadFile("EnmPosition");
		Assert.Throws<ArgumentNullException>(() => int.Parse(ReadTxtFile.GetValue("25B1")));
		ReadTxtFile.ReadFile("EnemyAttributes");
		Assert.Throws<ArgumentNullException>(() => int.Parse(ReadTxtFile.GetValue("1B1")));
	}
}
