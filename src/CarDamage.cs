/*
 * Flashes a damage overlay and fails the level when the car hits a Passengers-tagged object: the
 * collision sets a flag that Update reads to restore the overlay color, and one second later the
 * game-over scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class CarDamage : MonoBehaviour
{
    public RawImage damageImage;
    Color damageImageColor;
    bool hit;
    // Start is called before the first frame update
    void Start()
    {
        damageImageColor = damageImage.color;
    }

    // Update is called once per frame
    void Update()
    {
        if (hit)
        {
            damageImage.color = damageImageColor;
        }
        else
        {
            damageImage.color = Color.Lerp(damageImage.color, Color.clear, 3 * Time.deltaTime);
        }

        // Reset every frame, so a hit shows the full color for one frame before fading resumes.
        hit = false;
    }
    private void OnCollisionEnter(Collision other)
    {
        Debug.Log("Vaj gya");
        if(other.gameObject.CompareTag("Passengers"))
        {
            // Assumes the tagged collider sits two levels below the object being hidden.
            other.transform.parent.transform.parent.gameObject.SetActive(false);
            Invoke("LevelFailedFun", 1f);
            hit = true;
        }
    }
     void LevelFailedFun()
     {
          PlayerPrefs.SetString("GameOver", "GameOver");
        SceneManager.LoadScene("Game Over");
     }
}
