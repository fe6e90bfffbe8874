using System;
using System.Linq;
using System.Security.Cryptography;

internal class PasswordGenerator
{
    // Define character sets
    private const string LowercaseChars = "abcdefghijklmnopqrstuvwxyz";
    private const string UppercaseChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
    private const string NumberChars = "0123456789";
    private const string SymbolChars = "!@#$%^&*()_-+=<>?";

    private static readonly RandomNumberGenerator rng = RandomNumberGenerator.Create();

    public static string GeneratePassword(int length, bool includeNumbers, bool includeLowercase, bool includeUppercase, bool includeSymbols, bool beginWithLetter, bool noSimilarChars, bool noDupeChars, bool noSequentialChars)
    {
        string AvailableChars = "";
        string Result = "";

        if (includeLowercase) AvailableChars += LowercaseChars;
        if (includeUppercase) AvailableChars += UppercaseChars;
        if (includeNumbers) AvailableChars += NumberChars;
        if (includeSymbols) AvailableChars += SymbolChars;

        // The error text is returned as the result, not thrown.
        if (AvailableChars.Length == 0)
            return "Invalid configuration: No character set selected.";

        if (beginWithLetter)
        {
            Result += GetRandomCharacter(noSimilarChars ? RemoveSimilarChars(LowercaseChars + UppercaseChars) : LowercaseChars + UppercaseChars);
        }

        if (noDupeChars)
        {
            AvailableChars = RemoveDuplicates(AvailableChars);
        }

        if (noSimilarChars)
        {
            AvailableChars = RemoveSimilarChars(AvailableChars);
        }

        // The filters can empty a pool that was non-empty before them, so the check runs again
        // after them.
        if (AvailableChars.Length == 0)
            return "Invalid configuration: No character set selected.";

        // With noDupeChars each character is used once, and one is kept spare with
        // noSequentialChars, so that the last pick cannot be forced into a run.
        if (noDupeChars && AvailableChars.Union(Result).Count() < length + (noSequentialChars ? 1 : 0))
            return "Invalid configuration: Too few characters for the length.";

        // Each pick draws from the filtered pool, so characters removed above never appear after
        // the optional first letter.
        // A pick that makes a run (noSequentialChars) or a repeat (noDupeChars) is drawn again.
        while (Result.Length < length)
        {
            string next = Result + GetRandomCharacter(AvailableChars);
            if ((!noSequentialChars || RemoveSequentialChars(next) == next) && (!noDupeChars || Result.IndexOf(next[Result.Length]) < 0))
            {
                Result = next;
            }
        }

        return Result;
    }

    private static string RemoveDuplicates(string input)
    {
        // Keeps the first occurrence of each character, in order.
        return new string(input.Distinct().ToArray());
    }

    private static string RemoveSimilarChars(string input)
    {
        return input.Replace("l", "")
                    .Replace("I", "")
                    .Replace("1", "")
                    .Replace("o", "")
                    .Replace("O", "")
                    .Replace("0", "");
    }

    private static string RemoveSequentialChars(string input)
    {
        string result = input;

        // Replace sequences of characters with empty strings
        for (char c = 'a'; c <= 'z'; c++)
        {
            for (int i = 1; i < 8; i++)
            {
                // Builds runs starting at c of two to eight characters, e.g. c='a', i=2 gives
                // "abc".
                string seq = new string(Enumerable.Range(c, i + 1).Select(x => (char)x).ToArray());
                result = result.Replace(seq, "");
            }
        }

        return result;
    }

    private static char GetRandomCharacter(string input)
    {
        byte[] bytes = new byte[1];
        // A byte at or above the last whole multiple of the pool's length is drawn again, so that
        // every index has the same chance.
        do
        {
            rng.GetBytes(bytes);
        }
        while (bytes[0] >= 256 - 256 % input.Length);
        int index = bytes[0] % input.Length;
        return input[index];
    }
}
