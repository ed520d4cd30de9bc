/*
 * Spawns waves of enemies plus one powerup per wave: Start spawns wave 1 with one enemy, and
 * whenever Update finds no enemy components left, the wave number rises and that many enemies
 * spawn, so wave n holds n enemies.
 */
using UnityEngine;

public class spawnManager : MonoBehaviour
{
    public GameObject spawnprefab;
    private int enemycount;
    private int spawnrange = 9;
    private int wavenumber = 1;
    public GameObject powerupprefab;

    // Start is called before the first frame update
    void Start()
    {

        spawnWave(wavenumber);
        Instantiate(powerupprefab, GenerateSpawnpos(), powerupprefab.transform.rotation);
    }

    // Update is called once per frame
    void Update()
    {
        enemycount = FindObjectsOfType<enemy>().Length;
        if (enemycount == 0)
        {
            wavenumber++;
            spawnWave(wavenumber);
            Instantiate(powerupprefab, GenerateSpawnpos(), powerupprefab.transform.rotation);
        }
    }
    private void spawnWave(int enemytospawn)
    {
        for (int i = 0; i < enemytospawn; i++)
        {
            Instantiate(spawnprefab, GenerateSpawnpos(), spawnprefab.transform.rotation);
        }
    }
    private Vector3 GenerateSpawnpos()
    {

        // Both bounds are ints, so the int overload runs: each coordinate is a whole number from
        // -9 to 8, since the upper bound is excluded.
        float xpos = Random.Range(-spawnrange, spawnrange);
        float zpos = Random.Range(-spawnrange, spawnrange);

        return new Vector3(xpos, 0, zpos);
    }
}
