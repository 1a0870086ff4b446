/*
 * Copies a set of integer PlayerPrefs to and from one Google Play Games saved game named by
 * nomeSave. Saving builds "key=value;" text from the fixed keys and from perComprado0,
 * perComprado1 and so on, encodes it as UTF-8, opens the save and commits the bytes. Loading opens
 * and reads the same save, writes each pair back with PlayerPrefs.SetInt and refreshes
 * DataScript.coins. Both go through nested callbacks and stop at the first status that is not
 * Success.
 */
using System;
using System.Text;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi.SavedGame;

public class GPG_CloudSaveSystem : MonoBehaviour
{
    public static GPG_CloudSaveSystem Instance;

    private const string nomeSave = "progresso";
    private static readonly string[] chaves = { "coins", "RecordPontos", "RecordTempo", "TirouADS" };

    void Awake()
    {
        // Each Awake overwrites Instance, so the most recently woken component is the one reached
        // through it.
        Instance = this;
    }

    void Start()
    {
        // The saved games need a signed-in user and the menu has no other sign-in.
        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate((bool success) => { Debug.Log("Google Play login: " + success); });
        }
    }

    public void SaveDataOnCloud()
    {
        string texto = string.Empty;
        foreach (string chave in chaves)
        {
            // A key never set reads as 0, so all four keys are always written; with coins at 50
            // the text starts "coins=50;".
            texto += chave + "=" + PlayerPrefs.GetInt(chave) + ";";
        }
        // The loop stops at the first missing index: if perComprado0 and perComprado2 exist but
        // perComprado1 does not, only perComprado0 is saved.
        for (int i = 0; PlayerPrefs.HasKey("perComprado" + i); i++)
        {
            texto += "perComprado" + i + "=" + PlayerPrefs.GetInt("perComprado" + i) + ";";
        }
        byte[] dados = Encoding.UTF8.GetBytes(texto);

        PlayGamesPlatform.Instance.SavedGame.OpenWithAutomaticConflictResolution(nomeSave, (SavedGameRequestStatus status, SavedGameMetadata save) =>
        {
            if (status != SavedGameRequestStatus.Success)
            {
                Debug.Log("Cloud save failed: " + status);
                return;
            }
            PlayGamesPlatform.Instance.SavedGame.CommitUpdate(save, dados, (SavedGameRequestStatus statusSalvo, SavedGameMetadata salvo) =>
            {
                Debug.Log("Cloud save: " + statusSalvo);
            });
        });
    }

    public void LoadData()
    {
        PlayGamesPlatform.Instance.SavedGame.OpenWithAutomaticConflictResolution(nomeSave, (SavedGameRequestStatus status, SavedGameMetadata save) =>
        {
            if (status != SavedGameRequestStatus.Success)
            {
                Debug.Log("Cloud load failed: " + status);
                return;
            }
            PlayGamesPlatform.Instance.SavedGame.ReadBinaryData(save, (SavedGameRequestStatus statusLido, byte[] dados) =>
            {
                if (statusLido != SavedGameRequestStatus.Success)
                {
                    Debug.Log("Cloud load failed: " + statusLido);
                    return;
                }
                // RemoveEmptyEntries drops the empty piece after the trailing ';', and empty data
                // gives no pairs at all; every other piece must be key=integer, as SaveDataOnCloud
                // writes it.
                foreach (string par in Encoding.UTF8.GetString(dados).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] chaveValor = par.Split('=');
                    PlayerPrefs.SetInt(chaveValor[0], int.Parse(chaveValor[1]));
                }
                // DataScript keeps its own copy of coins, read in its Awake, so that copy is
                // refreshed here from the loaded value.
                DataScript.coins = PlayerPrefs.GetInt("coins");
                Debug.Log("Cloud load: " + status);
            });
        });
    }
}
