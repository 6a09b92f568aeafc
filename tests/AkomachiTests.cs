/*
 * Each test runs scenario text through Run and reads the results back through the Akomachi
 * indexer's raw or ToInt values, or through a VarTable built on a restored instance.
 */
using System;
using Xunit;

// The scenario expression language: evaluation against the variables, truth, and save/restore.
public class AkomachiTests
{
	/// <summary>
	/// Parses and evaluates in one step; a syntax error surfaces from parseOrThrow as
	/// FormatException before anything runs.
	/// </summary>
	static Akomachi.Runtime.Value Run(Akomachi.Akomachi vm, string expr)
	{
		return vm.dance(vm.parseOrThrow(expr));
	}

	[Fact]
	public void EvaluatesStatementsAgainstTheVariables()
	{
		var vm = new Akomachi.Akomachi();
		// Traced: b = 2 * 3 + 1 = 7, then a = 2 + 5 = 7, and the two string literals with
		// different quotes concatenate.
		Run(vm, "a = 2; b = a * 3 + 1; a += 5; name = \"Ko\" + 'tori'");
		Assert.Equal(7, vm["a"].ToInt());
		Assert.Equal(7, vm["b"].ToInt());
		Assert.Equal("Kotori", vm["name"].raw);
		Assert.True(Akomachi.Runtime.value2bool(Run(vm, "(a == 7 && b >= 7) || missing")));
		// !(7 - 1 > 5) is false, so the result rests on `missing == 1`, which must come out false
		// for a variable never assigned.
		Assert.False(Akomachi.Runtime.value2bool(Run(vm, "!(a - 1 > 5) || missing == 1")));
		// With a = 7 this is -7 % 3 + 2 = -1 + 2 = 1.
		Assert.Equal(1, Run(vm, "-a % 3 + 2").ToInt());
		Assert.Throws<FormatException>(() => vm.parseOrThrow("a = (1 +"));
		Assert.Throws<FormatException>(() => vm.parseOrThrow("a == = 1"));
	}

	[Fact]
	public void SavedVariablesAreRestored()
	{
		var vm = new Akomachi.Akomachi();
		Run(vm, "小鳥ルートクリアフラグ = 1; s = \"say \\\"hi\\\"\\n\"; half = 0.5; done = true");
		var back = new Akomachi.Akomachi(vm.save());
		Assert.Equal(1, ((Kotori.Lib.Xkomachi.IIntType)new Kotori.Lib.Xkomachi.VarTable(back)["小鳥ルートクリアフラグ"]).ToInt());
		Assert.Equal("say \"hi\"\n", back["s"].raw);
		Assert.Equal(0.5, back["half"].raw);
		Assert.Equal(true, back["done"].raw);
		// The restored copy must save to the same value as the original, which covers the escaped
		// quotes, the newline, the non-ASCII name, the fraction and the boolean.
		Assert.Equal(vm.save(), back.save());
	}
}
