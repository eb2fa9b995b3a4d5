/*
 * Shifts each character of a string by a repeating key, and shifts it back. Encript adds EnKey[0]
 * through EnKey[3] to characters 0 to 3 and starts over at character 4. Decript subtracts the same
 * sequence, so Decript(Encript(s)) returns s.
 */
using UnityEngine;

public class EncripScript : MonoBehaviour {

    /// <summary>
    /// Assigned in Start, so it is null until this component's Start has run.
    /// </summary>
    public static EncripScript _Inst;


    char A;
    int[] EnKey = { 11111, 2222, 3333, 4444 };


    void Start()
    {
        _Inst = this;
    }

    public string Encript(string original)
    {
        string EncriptedChunk = string.Empty;
        int KeyIndex = 0;
        char[] OriginalChars = original.ToCharArray();
        for (int i = 0; i < original.Length; i++)
        {
            char CharToHappilyEn = OriginalChars[i];
            int Gambo = CharToHappilyEn;
            Gambo += EnKey[KeyIndex];
            // Sums above 65535 wrap modulo 65536 in an unchecked context, and the matching
            // subtraction in Decript wraps back, so the round trip still holds.
            CharToHappilyEn = (char)Gambo;
            EncriptedChunk += CharToHappilyEn;

            KeyIndex += 1;
            if (KeyIndex >= EnKey.Length)
            {
                KeyIndex = 0;
            }
        }
        return EncriptedChunk;
    }

    public string Decript(string original)
    {
        string DeCrippled = string.Empty;
        int KeyIndex = 0;
        char[] OriginalChars = original.ToCharArray();
        for (int i = 0; i < original.Length; i++)
        {
            char CharToSadlyDec = OriginalChars[i];
            int Gambo = CharToSadlyDec;
            Gambo -= EnKey[KeyIndex];
            CharToSadlyDec = (char)Gambo;
            DeCrippled += CharToSadlyDec;
            KeyIndex += 1;
            if (KeyIndex >= EnKey.Length)
            {
                KeyIndex = 0;
            }
        }
        return DeCrippled;
    }

}
