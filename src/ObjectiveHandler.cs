using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 649

public class ObjectiveHandler : MonoBehaviour
{
    public Text _ObjectiveText;
    public Image _ObjectiveImage;
    public Sprite[] _ObjectiveSprites;
    public string[] _ObjectiveStrings; // 요구 사항 문자열 배열
    void OnEnable()
    {
        int lev = PlayerPrefs.GetInt(GameConstants.keyForLevel, 1); // 현재 레벨을 가져옴 (없으면 1로 설정)
        // Levels count from 1, so level 3 reads index 2 of both arrays.
        _ObjectiveText.text = _ObjectiveStrings[lev-1]; // 현재 레벨에 맞는 요구 사항을 문자열로 표시
        _ObjectiveImage.overrideSprite = _ObjectiveSprites[lev-1];
        Time.timeScale = 0; // 게임 시간 정지
    }

    void OnDisable()
    {
        // Always 1, not the scale before opening.
        Time.timeScale = 1; // 게임 시간을 정상 속도로 돌림
    }
}
