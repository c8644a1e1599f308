/// <summary>
/// nend広告クラス用のAPIのCallBack定義ファイル。
/// NendIconクラスのCallbackとして使用し、アイコン広告を制御する際のイベントを検知することができます。
/// このネイティブ実装のCallback定義ファイルとして、NendAdBannerCallbackクラスもあります。そちらは、バナー広告を制御する際に使用してください。
/// </summary>
public interface NendAdIconCallback
{
	/// <summary>
	/// AD枠の作成完了を受け取るイベントハンドラです
	/// </summary>
	void OnFinishLoadIcon ();

	/// <summary>
	/// ユーザーが広告に触れた時に呼ばれるイベントハンドラです
	/// </summary>
	void OnClickIconAd ();

	/// <summary>
	/// 広告の受信成功を受け取るイベントハンドラです
	/// </summary>
	void OnReceiveIconAd ();

	/// <summary>
	/// 広告の受信失敗を受け取るイベントハンドラです
	/// </summary>
	/// <param name="errorCode">失敗した原因を特定できるエラーID</param>
	/// <param name="message">失敗した原因を説明するエラーメッセージ</param>
	void OnFailToReceiveIconAd (NendErrorCode errorCode, string message);
}
