/*
 * Covers the helper libraries in isolation: file reading and writing under persistentDataPath,
 * column mapping, Unix time conversion, the numeral table, NGUI child reuse, sprite animation and
 * object pooling. Every test begins in an empty scene loaded by the constructor.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LibraryTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts by loading this empty scene.
	/// </summary>
	public LibraryTests()
	{
		Engine.RegisterScene("Empty", () => { });
		Engine.LoadScene("Empty");
	}

	[Fact]
	public void FileManagerWritesReadsAndDeletesInPersistentDataPath()
	{
		using (var writer = FileManager.OpenWriteFile("roundtrip.txt"))
		{
			writer.Write("id\tname");
		}
		using (var reader = FileManager.OpenReadFile("roundtrip.txt"))
		{
			Assert.Equal("id\tname", reader.ReadToEnd());
		}
		Assert.True(FileManager.DeleteFile("roundtrip.txt"));
		// Once the file is deleted, reading returns null rather than throwing, and a second delete
		// reports false.
		Assert.Null(FileManager.OpenReadFile("roundtrip.txt"));
		Assert.False(FileManager.DeleteFile("roundtrip.txt"));
	}

	[Fact]
	public void IdentifyPropertyMapsLowercasedColumnsAndKeepsTheLastDuplicate()
	{
		var columns = new Dictionary<string, int> { { "id", -1 }, { "name", -1 }, { "level", -1 } };
		// Columns are 0 ID, 1 Name, 2 Unknown, 3 id; lower-cased names match keys, the later "id"
		// overwrites 0 with 3, unmatched keys keep -1, and unknown headers add no key.
		FileManager.IdentifyProperty("ID\tName\tUnknown\tid", columns);
		Assert.Equal(3, columns["id"]);
		Assert.Equal(1, columns["name"]);
		Assert.Equal(-1, columns["level"]);
		Assert.False(columns.ContainsKey("unknown"));
	}

	[Fact]
	public void TimeUtilityConvertsUnixSecondsBothWaysAndTruncatesFractions()
	{
		// 86400 s is one day after the epoch; the third case shows that 900 ms is dropped rather
		// than rounded.
		Assert.Equal(new System.DateTime(1970, 1, 2), TimeUtility.IntToTime(86400));
		Assert.Equal(1000000000, TimeUtility.TimeToInt(new System.DateTime(2001, 9, 9, 1, 46, 40)));
		Assert.Equal(12, TimeUtility.TimeToInt(new System.DateTime(1970, 1, 1, 0, 0, 12, 900)));
	}

	[Fact]
	public void FantiIndexIsTheNumeralsValue()
	{
		// Slot 0 is empty, so each numeral sits at the index equal to its value.
		Assert.Null(StringTable.Fanti[0]);
		Assert.Equal("壹", StringTable.Fanti[1]);
		Assert.Equal("拾", StringTable.Fanti[10]);
	}

	[Fact]
	public void NGUIUtilityReusesHiddenChildrenAndClearsThemAtFrameEnd()
	{
		GameObject parent = new GameObject("Grid");
		GameObject prefab = new GameObject("Cell");
		prefab.SetActive(false);
		var buffers = new List<GameObject>();

		GameObject first = NGUIUtility.GetObjectFrom(0, buffers, parent, prefab, null);
		Assert.True(first.activeSelf);
		Assert.Same(parent.transform, first.transform.parent);
		NGUIUtility.HideObjects(buffers, 0, 1);
		Assert.False(first.activeSelf);
		Assert.Same(first, NGUIUtility.GetObjectFrom(0, buffers, parent, prefab, null));
		Assert.True(first.activeSelf);
		GameObject clicked = null;
		GameObject second = NGUIUtility.GetObjectFrom(1, buffers, parent, prefab, go => clicked = go);
		Assert.Equal(2, parent.transform.childCount);
		second.GetComponent<UIEventListener>().onClick(second);
		Assert.Same(second, clicked);

		// Clearing is deferred: the children remain until Engine.Step ends the frame.
		NGUIUtility.ClearChilden(parent);
		Assert.Equal(2, parent.transform.childCount);
		Engine.Step();
		Assert.Equal(0, parent.transform.childCount);
	}

	[Theory]
	[InlineData(true, "1,2,0,1,2")]
	[InlineData(false, "1,2,0")]
	public void SpriteAnimatorShowsFramesAtItsRateAndStopsOnSpriteZeroUnlessLooping(bool loop, string shown)
	{
		GameObject go = new GameObject("Anim");
		SpriteRenderer sprite = go.AddComponent<SpriteRenderer>();
		SpriteAnimator animator = go.AddComponent<SpriteAnimator>();
		animator.sprites = new Sprite[] { new Sprite(), new Sprite(), new Sprite() };
		animator.framesPerSecond = 10;
		animator.IsLoop = loop;
		var seen = new List<int>();
		// At 10 frames per second and 60 steps per second, each sprite lasts 6 steps, and 36 steps
		// let the looping run wrap past sprite 0. Steps with no sprite from the array (index -1)
		// are skipped.
		for (int frame = 0; frame < 36; ++frame)
		{
			Engine.Step();
			int index = System.Array.IndexOf(animator.sprites, sprite.sprite);
			if (index >= 0 && (seen.Count == 0 || seen[seen.Count - 1] != index))
			{
				seen.Add(index);
			}
		}
		Assert.Equal(shown, string.Join(",", seen));
	}

	[Fact]
	public void PoolSpawnReusesAnObjectPutBackByDestroy()
	{
		GameObject prefab = new GameObject("Bullet");
		prefab.SetActive(false);
		GameObject first = GameObjectPoolManager.Spawn(prefab, new Vector3(1, 0, 0), Quaternion.identity);
		GameObject second = GameObjectPoolManager.Spawn(prefab, Vector3.zero, Quaternion.identity);
		Assert.NotSame(first, second);
		Assert.True(first.activeSelf);

		GameObjectPoolManager.Destroy(first);
		Assert.False(first.activeSelf);
		// Destroy returns the object to the pool inactive, so the next Spawn hands back the same
		// object, active and at the new position.
		GameObject again = GameObjectPoolManager.Spawn(prefab, new Vector3(2, 0, 0), Quaternion.identity);
		Assert.Same(first, again);
		Assert.True(again.activeSelf);
		Assert.Equal(2, again.transform.position.x);
	}
}
