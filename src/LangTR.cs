/*
 * Supplies Turkish text by overriding Lang's string properties, each returning a fixed literal.
 * Single entries are labels or messages. Pop-up entries return a new string array on every read,
 * laid out as a heading, a message sentence and then one or more button labels. The prefixes group
 * the text by screen: Pre for sign-in, Menu for the main menu, store and leaderboard, and Game for
 * the in-game hints and game-over panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class LangTR : Lang
{
    public override string PreSignInWith
    { get { return "Giris Yap"; } }
    public override string PreEmail
    { get { return "E-Posta"; } }
    public override string PreThisDevice
    { get { return "Bu Cihaz"; } }
    public override string PreGuest
    { get { return "Misafir"; } }
    /// <summary>
    /// The leading space is part of the value. The 3–20 range shown here matches the limit stated
    /// in PreUserLengthError.
    /// </summary>
    public override string PreUsername
    { get { return " Kullanici Adi (3-20 karakter)"; } }
    /// <summary>
    /// This also starts with a space. Its 6–100 range matches the limit stated in
    /// PrePassLengthError.
    /// </summary>
    public override string PrePassword
    { get { return " Parola (6-100 karakter)"; } }
    public override string PreForgot
    { get { return "Sifremi Unuttum"; } }
    public override string PreSignIn
    { get { return "Giris!"; } }
    public override string PreBefore
    { get { return "*Eger daha once giris yaptiysaniz kullanici adi veya e-posta'dan birini giriniz."; } }
    /// <summary>
    /// The four entries are heading, message, confirm label and cancel label. A fresh array is
    /// built on each read, so a caller that changes its copy does not affect later reads.
    /// </summary>
    public override string[] PreGuestPopUp
    { get { return new string[]{"Devam Et?", "Eğer misafir olarak devam edersen \"Market\" ve \"Lider Tablosu\"'na erişemezsin.", "Tamam", "İptal"}; } }
    public override string PreFacebookError
    { get { return "Üzgünüz! Facebook şuan kullanılamıyor."; } }
    public override string PreUserLengthError
    { get { return "Kullanıcı adı 3 ile 20 karakter arasında olmalıdır."; } }
    public override string PrePassLengthError
    { get { return "Parola adı 6 ile 100 karakter arasında olmalıdır."; } }
    public override string PreInvalidUserPass
    { get { return "Geçersiz kullanıcı adı veya parola."; } }
    public override string PreEmailLengthError
    { get { return "E-posta boş girilemez."; } }
    public override string PreInvalidParameters
    { get { return "Geçersiz parametre."; } }
    public override string PreAccNotFound
    { get { return "Hesap bulunamadı."; } }
    public override string PreRecoverySent
    { get { return "Kurtarma e-posta'sı gönderildi."; } }
    public override string PreContinue
    { get { return "DEVAM ET"; } }
    /// <summary>
    /// Ends with a colon and a space so an appended amount reads as, for example, "ALTIN : 50".
    /// </summary>
    public override string MenuCoin
    { get { return "ALTIN : "; } }
    /// <summary>
    /// The trailing newline puts any appended score on its own line below the heading.
    /// GameFinalScore ends the same way.
    /// </summary>
    public override string MenuHighScore
    { get { return "EN YUKSEK SKOR\n"; } }
    public override string MenuPlay
    { get { return "OYNA!"; } }
    public override string MenuStore
    { get { return "MARKET"; } }
    public override string Menu50Coin
    { get { return "50 ALTIN AL"; } }
    public override string Menu100Coin
    { get { return "100 ALTIN AL"; } }
    public override string MenuRemoveAds
    { get { return "REKLAMLARI KALDIR"; } }
    public override string MenuReward
    { get { return "GUNLUK ALTIN"; } }
    public override string MenuLeaderboard
    { get { return "LIDER TABLOSU"; } }
    /// <summary>
    /// Begins with " ) ", so any text placed before it is followed by a closing parenthesis, and an
    /// appended value comes after "Skor : ".
    /// </summary>
    public override string MenuLeaderScore
    { get { return " ) Skor : "; } }
    /// <summary>
    /// Unlike the other pop-ups, this array has five entries: heading, message and three button
    /// labels.
    /// </summary>
    public override string[] MenuRatePopUp
    { get { return new string[]{"Puan Verin", "Oyunu beğendiyseniz oy lütfen puan verin :)", "Puan Ver", "Hayır, Teşekkürler", "Sonra"}; } }
    public override string MenuLanguage
    { get { return "DIL"; } }
    public override string MenuSettings
    { get { return "AYARLAR"; } }
    public override string MenuLoggedIn
    { get { return "GIRIS YAPILDI"; } }
    public override string MenuLogOut
    { get { return "CIKIS"; } }
    public override string[] MenuLeadGuestPopUp
    { get { return new string[]{"Misafir Modundasınız", "Lider Tablosunu görebilmek için giriş yapmalısın. Giriş ekranına devam edilsin mi?", "Tamam", "İptal"}; } }
    public override string[] MenuLeadSignInPopUp
    { get { return new string[]{"Giriş Gerekli", "Lider Tablosunu görebilmek için giriş yapmalısın. Giriş ekranına devam edilsin mi?", "Tamam", "İptal"}; } }
    /// <summary>
    /// Only three entries, so this pop-up carries a single button label.
    /// </summary>
    public override string[] MenuNetworkPopUp
    { get { return new string[]{"Ağı Kontrol Edin", "Ağ erişilebilir değil. Lütfen ağı kontrol edin ve tekrar deneyin.", "Tamam"}; } }
    public override string[] MenuStoreGuestPopUp
    { get { return new string[]{"Misafir Modundasınız", "Marketi görebilmek için giriş yapmalısın. Giriş ekranına devam edilsin mi?", "Tamam", "İptal"}; } }
    public override string[] MenuStoreSignInPopUp
    { get { return new string[]{"Giriş Gerekli", "Marketi görebilmek için giriş yapmalısın. Giriş ekranına devam edilsin mi?", "Tamam", "İptal"}; } }
    public override string MenuCannotLogOut
    { get { return "Üzgünüz!Çıkış yapılamıyor."; } }
    public override string MenuNotLoggedIn
    { get { return "GIRIS YAPILMADI"; } }
    public override string MenuLogIn
    { get { return "GIRIS YAP"; } }
    /// <summary>
    /// The array literal spans two lines but still holds four entries: heading, message, confirm
    /// and cancel.
    /// </summary>
    public override string[] MenuNeedNamePopUp
    { get { return new string[]{"İsim Gerekli", "Lider Tablosunu görebilmek için isim gerekiyor. İsim girilsin mi?", "Tamam",
                "İptal"}; } }
    public override string MenuProvideName
    { get { return "BIR ISIM GIRIN"; } }
    /// <summary>
    /// The 3–25 range here matches the limit stated in MenuNameLengthError.
    /// </summary>
    public override string MenuNameChar
    { get { return " ISIM (3-25 KARAKTER)"; } }
    public override string MenuName
    { get { return "ISIM"; } }
    public override string MenuSubmit
    { get { return "GONDER"; } }
    public override string MenuOr
    { get { return "VEYA"; } }
    public override string MenuNameLengthError
    { get { return "İsim 3 ile 25 karakter arasında olmalıdır."; } }
    public override string MenuScoreYou
    { get { return "SİZ"; } }
    public override string MenuLeaderAll
    { get { return "Tümü"; } }
    public override string MenuLink
    { get { return "BAGLA"; } }
    public override string MenuUnlink
    { get { return "CIKAR"; } }
    /// <summary>
    /// The \n breaks split each hint into lines, with the point value in parentheses first.
    /// GameBlue has no point value.
    /// </summary>
    public override string GameGreen
    { get { return "(1 PUAN)\nYESIL KUTUYU\nSAGA KAYDIR!"; } }
    public override string GameRed
    { get { return "(1 PUAN)\nKIRMIZI KUTUYU\nSOLA KAYDIR!"; } }
    public override string GameBlue
    { get { return "MAVI KUTUYU\nKAYDIRMA!"; } }
    public override string GameYelBla
    { get { return "(2 PUAN)\nBIRINI DIGERINE\nKAYDIR!"; } }
    /// <summary>
    /// The purple hint promises double points for five seconds on a swipe in either direction.
    /// </summary>
    public override string GamePurple
    { get { return "(X2 PUAN - 5 SN.)\nHERHANGI TARAFA KAYDIR!"; } }
    public override string GameRedHeart
    { get { return "(1 CAN)\nKUTUYU\nKALBE KAYDIR!"; } }
    public override string GameRetry
    { get { return "TEKRAR DENE"; } }
    public override string GameContinue
    { get { return "DEVAM ET?"; } }
    public override string GameCoinButton
    { get { return "ALTIN"; } }
    public override string GameFinalScore
    { get { return "SKOR :\n"; } }
    public override string GameExpertMode
    { get { return "UZMAN MOD"; } }
    
}
