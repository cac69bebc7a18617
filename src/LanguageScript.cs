/*
 * Holds the game's translated text in memory and exposes it through one persistent component
 * reached by the static LangScript reference. Item names sit in a fixed 39-by-9 table: the row is
 * the item and the column is the language. Spoken and on-screen lines sit in eight parallel lists,
 * one per language, that share the same 49 indices. Awake runs first and decides which instance
 * survives: the first is kept across scene loads, and any later copy destroys its own GameObject.
 * Start then sets the static reference again and logs the English line count. Nothing in this
 * class selects a language or reads the tables.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity component used as a keep-one-instance holder. Only the copy whose Awake runs first
/// survives, so a copy placed in a later scene is removed and the first one stays in use.
/// </summary>
public class LanguageScript : MonoBehaviour
{
    /// <summary>
    /// Shared handle to the surviving instance. It stays null until some instance's Awake has run,
    /// so a script reading it from its own Awake can see null depending on execution order. Being
    /// static, it is not saved by Unity's serializer.
    /// </summary>
    public static LanguageScript LangScript;
    /// <summary>
    /// Item-name table with 39 rows (items 0 to 38) and 9 columns. Column 0 is the item key and
    /// columns 1 to 8 hold English, Japanese, Russian, Portuguese, French, German, Italian and
    /// Spanish, so [1,6] is "Schlüssel", the German cell of the Key row. The rectangular
    /// initializer forces nine cells per row, so a new language needs a cell in every row. Keys
    /// keep their exact spacing ("Cutter Knife " at row 3, " Paper Clip" at row 16), and "Scissor"
    /// and "Scissors" are separate rows, so matching on column 0 must be exact. Unity does not
    /// serialize multidimensional arrays, so these values always come from here.
    /// </summary>
    public string[,] InventoryFoundScript=new string[,]{{"Remote", "Remote", "リモート",
        "Дистанционный пульт","Controlo remoto","Éloigné","entfernt","A distanza","Remoto"},
        {"Key", "Key", "キー", "ключ","Chave","Clé","Schlüssel","Chiave","Llave"},
        { "Battery", "Battery", "電池","аккумулятор","Bateria","Batterie","Batterie","Batteria","Batería"},
        {"Cutter Knife " ,"Cutter Knife", "カッターナイフ", "Резак нож","cortador de faca","Cutter Knife","Cuttermesser","Cutter Knife", "Cuchillo del cortador"},
        { "Hammer", "Hammer", "ハンマー","молоток","Martelo","Marteau","Hammer","Martello","Martillo" },
        {"MetalRod"," Metal Rod", "金属ロッド","Металлический стержень", "Haste de metal","Barre metallique","Metall-Stab","Asta di metallo","Barra de metal"},
        {"DoorMat", " Door Mat", "ドアマット","Дверь Мат","Mat porta", "Paillasson", "Fußmatte","zerbino", "felpudo"},
        { "Liquid Bottle", "Liquid Bottle", "液体ボトル", "Жидкость бутылки", "Garrafa líquido", "Bouteille liquide","Flüssige Flasche", "Bottiglia Liquido", "Botella líquida"},
        {"Thermo Flask","Thermo Flask","サーモフラスコ","Thermo Колба","Thermo Flask","Thermo Flask","Thermo Flask","Thermo Flask","Thermo Frasco"},
        { "Access Card","Access Card","アクセスカード","Карта доступа","Cartão de acesso","Carte d'accès","Zugangskarte","Scheda di accesso","Tarjeta de acceso"},
        { "Mask", "Mask", "マスク", "маска", "Máscara","Masque","Maske","Maschera","Máscara"},
        { "Crumpled Paper", "Crumpled Paper", "くしゃくしゃ紙", "Мятой бумаги","Papel amassado","Papier froissé","Zerknittertes Papier","Carta stropicciata","Papel arrugado"},
        {"Magnifying Glass","Magnifying Glass", "虫眼鏡", "Увеличительное стекло", "Lupa","Loupe", "Lupe", "Lente d'ingrandimento", "Lupa"},
        { "ID Card", "ID Card", "IDカード", "Идентификационная карта", "Carteira de identidade","Carte d'identité", "Ausweis", "Carta d'identità", "Tarjeta de identificación"},
        { "ScrewDriver", "ScrewDriver", "スクリュードライバー", "Отвертка", "Chave de fenda", "Tournevis","Schraubendreher","Cacciavite","Destornillador"},
        { "Tape", "Tape", "テープ", "Лента","Fita", "Ruban", "Band", "Nastro", "Cinta"},
        {" Paper Clip", "Paper Clip","ペーパークリップ","Скрепка", "Clipe de papel", "Trombone", "Büroklammer", "Graffetta per fogli", "Clip de papel"},
        {"Torch", "Torch", "トーチ", "факел", "Tocha","Torche", "Fackel","Torcia", "Antorcha"},
        {"Card", "Card", "カード", "Карта", "Cartão", "Carte","Karte","Carta","Tarjeta"},
        { "ECG Report", "ECG Report", "ECGレポート", "ЭКГ Отчет", "Relatório ECG", "Rapport ECG", "EKG-Bericht", "Rapporto ECG", "Informe de ECG"},
        { "Tablet", "Tablet", "タブレット", "таблетка", "Comprimido", "Tablette","Tablette","Tavoletta","Tableta"},
        {"Latex Glove","Latex Glove","ラテックスグローブ","латексные перчатки","Luva do látex","Gants en latex","Latex-Handschuh ","Guanto di lattice","Guante de latex"},
        {"Hot Scalpel","Hot Scalpel","ホットスカルペル","Горячий Скальпель","Scalpel Hot","Scalpel Hot","Hot Skalpell","bisturi Hot","bisturí caliente"},
        { "Scalpel", "Scalpel", "外科用メス", "Скальпель", "Scalpel","Scalpel","Skalpell ", "Bisturi","Bisturi"},
        {"Forceps","Forceps","鉗子","Щипцы","Fórceps","Forceps","Zange","forcipe","Fórceps"},
        { "Lab Tongs","Lab Tongs","ラボトング","Лабораторные Щипцы","Tongs de laboratório","Lab Tongs","Lab Tongs","Lab Tongs","Pinzas de laboratorio"},
        {"Scissor","Scissor","はさみ","ножничный","Tesouras","Les ciseaux","Schere","Forbice","Cortar con tijeras" },
        {"Spatula","Spatula","へら","шпатель","Espátula","Spatule","Spatel","Spatola","Espátula"},
        {"Patient file ","Patient file","患者ファイル", "файл пациента","arquivo de paciente","fichier patient","Patientenakte","file del paziente","archivo del paciente"},
        {"M R I Slip ","M R I Slip ","M R私はスリップ","M R I Слип","M R I deslizamento","M R I Slip","M R I Beleg","M R Scivolo","M R resbalo"},
        {"Scissors", "Scissors","はさみ","Ножницы","Tesouras","Les ciseaux","Schere","Forbici","tijeras"},
        {"Symbol","Symbol","シンボル","Символ","Símbolo","symbole","Symbol","Simbolo","Símbolo"},
        {"XRay","XRay","XRAY","Рентгеновский","Raio X","Radiographie","XRay","Raggi X","Radiografía"},
        { "HeadnurseDoor","HeadnurseDoor","ヘッドナースドア","HeadnurseDoor","HeadnurseDoor","HeadnurseDoor","HeadnurseDoor","HeadnurseDoor","HeadnurseDoor"},
        {"Injection","Injection","注入","впрыскивание","injeção","Injection","Injektion ","Iniezione","Inyección"},
        { "Pestle","Pestle","乳棒","пестик","Pilão","Pilon","Stößel ","Pestello","Majadero"},
        {"PharmacyDoor","PharmacyDoor","薬局ドア","PharmacyDoor","PharmacyDoor","PharmacyDoor","PharmacyDoor","PharmacyDoor","PharmacyDoor"},
        { "Capsule","Capsule", "カプセル","капсула", "Cápsula","Capsule","Kapsel","Capsula","Cápsula"},
        { "Clip Key","Clip Key", "クリップキー", "Зажим Ключ","chave clipe","Key Clip","Clip Key","chiave clip","Tecla de Muestra"} 
    };
    /// <summary>
    /// Italian lines. Every language list holds 49 entries in the same order, so one index picks
    /// the same sentence in each; index 43 is the error banner ("ERRORE!" here, "ERROR!" in
    /// English). Unity serializes public List&lt;string&gt; fields, so text saved on a scene
    /// instance replaces these initializers, and edits here may not reach a component already
    /// placed in a scene until it is reset.
    /// </summary>
    public List<string> ItalianLanguage = new List<string> {
        "Guardia di sicurezza è al di fuori.","Non accedere a questa porta sarete catturati.","La chiave è caduta sull'altro lato della porta.","Ora nessuno può riconoscerti.","Cosa è successo?","Sto cercando un ragazzo corsia","Fammi vedere se riesco a trovare qualcuno.","Questa zona è sotto sorveglianza video.",
        "Si prega di sedersi sulla sedia a rotelle","Dottore verrà.","Buona sera dottore","Buona sera","Si prega di dare un'occhiata alla lista di controllo scheda.","Certo","L'acqua è calda.","Vassoio è caldo.","Ciao","Sono il Dr. John.","Sì dottore, come posso aiutarla?",
        "Ho dimenticato la carta di accesso, si prega di aprire la porta.","Io aprirlo.","Ciao","Sono di nuovo il Dr. John.","Sì dottore.","Si prega di aprire la porta.","Dottore Va bene.","Sì dottore.","Puoi controllare la pressione sanguigna e la temperatura dei pazienti?",
        "Dottore Va bene.","Ciao medico. Vuoi venire dentro?","Sì","Per favore, si può pulire l'acqua versata.","Usa un secondo momento.","Mostrami il file.","Grazie dottore.","Dammi il tuo slittamento risonanza magnetica.","Hai bisogno di una scivolata risonanza magnetica.",
        "Quando verrà il dottore venire?","Chi è questo?","Ora il vostro scansione inizierà. Se si sente a disagio premete il pulsante rosso.","Si può riposare per un po '. Io ti porterò alla stanza successiva.","Siete pronti per entrare nella sala operatoria .",
        "Mettere il dito sui pomelli rossi .","ERRORE!","Scalpel è caldo .","Porta è bloccata","si sono presi","Livello Replay","Ricordate questo modello."
        };
    public List<string> GermanLanguage=new List<string> {
        "Sicherheitsbeamte ist draußen.","Verpassen Sie nicht diese Tür gelangt man erwischt wird.","Der Schlüssel wird auf der anderen Seite der Tür gefallen.","Jetzt kann niemand erkennen können.","Was ist passiert?","Ich suche nach einer Station boy","Lassen Sie mich sehen, ob ich jemanden finden kann."
        ,"Dieser Bereich wird videoüberwacht.", "Bitte setzen Sie sich auf den Rollstuhl","Doktor wird kommen.","Guten Abend Arzt","Guten Abend","Bitte schauen Sie auf der Registerkarte Checkliste.","Sicher","Wasser ist heiß.","Tray ist heiß.","Hallo","Ich bin Dr. John.",
        "Ja Arzt, wie kann ich Ihnen helfen?","Ich habe meine Zugangskarte vergessen haben, öffnen Sie bitte die Tür.","Ich werde es zu öffnen.","Hallo","Ich bin Dr. John noch einmal.","Ja Arzt.","Bitte öffnen Sie die Tür.","Okay Arzt.","Ja Arzt.","Können Sie den Blutdruck und die Temperatur der Patienten zu überprüfen?",
        "Okay Arzt.","Hallo Doktor. Haben Sie kommen wollen drin?","Ja","Bitte können Sie das Wasser verschüttet reinigen.","Verwenden Sie es später.","Zeigen Sie mir Ihre Datei.","Danke Doktor.","Geben Sie mir Ihre MRI rutschen.","Eine MRI-Schlupf benötigen."
        ,"Wann wird der Arzt gekommen?","Wer ist das?","Jetzt Ihre Scan wird gestartet. Wenn Sie unruhig drücken das Gefühl, den roten Knopf.","Sie können für einige Zeit ruhen. Ich Ihnen in den nächsten Raum zu nehmen.","Sie sind bereit, den Operationssaal zu betreten. ",
        "Setzen Sie den Finger auf den roten Knöpfen .","FEHLER!" ,"Skalpell ist heiß.","Tür verriegelt ","Du bist gefangen","Wiederholungsgrad","Denken Sie daran, dieses Muster."
    };
    /// <summary>
    /// Portuguese lines in the shared order. Some sentences occur at more than one index, such as
    /// "Sim médico." at 23 and 26 and "Doutor Ok." at 25 and 28. A text search such as IndexOf
    /// therefore returns only the first of them, and the index rather than the text identifies the
    /// line.
    /// </summary>
    public List<string> PortugeeseLanguage = new List<string> {
        "Segurança está fora.","Não acesse essa porta você será pego.","A chave é caído no outro lado da porta.","Agora ninguém pode reconhecê-lo.","O que aconteceu?","Eu estou olhando para um menino ala","Deixe-me ver se eu posso encontrar alguém."
        ,"Esta área está sob vigilância por vídeo.", "Por favor, sente-se na cadeira de roda","Doutor virá.","Boa noite médico","Boa noite","Por favor, dê uma olhada na lista de verificação tab.","Certeza","A água é quente.","Bandeja está quente.","Olá","Eu sou o Dr. John.",
        "Sim médico, como posso ajudá-lo?","Eu esqueci o meu cartão de acesso, por favor, abra a porta.","Eu vou abri-lo.","Olá","Eu sou o Dr. John novamente.","Sim médico.","Por favor, abra a porta.","Doutor Ok.","Sim médico.","Você pode verificar a pressão arterial e temperatura dos pacientes?",
        "Doutor Ok.","Olá médico. Você quer entrar?","Sim","Por favor, você pode limpar a água derramada.","Usá-lo mais tarde.","Mostre-me seu arquivo.","Obrigado médico.","Dê-me seu boletim de ressonância magnética.","Precisa de um deslizamento de ressonância magnética."
        ,"Quando o médico veio?","Quem é este?","Agora a sua digitalização será iniciada. Se você se sentir desconfortável pressione o botão vermelho.","Você pode descansar por algum tempo. Vou levá-lo para a próxima sala.","Você está pronto para entrar na sala de cirurgia .",
        "Coloque o dedo sobre os botões vermelhos.","ERRO!","Bisturi é quente."," A porta está trancada ","você está preso","Repetição Nível","Lembre-se este padrão."
    };
    /// <summary>
    /// French lines in the shared order. Some entries keep leading or trailing spaces, such as " La
    /// porte est verrouillée " at index 45, the same spacing as the English entry there. Any exact
    /// comparison against these strings must include those spaces.
    /// </summary>
    public List<string> FrenchLanguage = new List<string> {
        "Agent de sécurité est à l'extérieur.","Ne pas accéder à cette porte, vous serez pris.","La clé est tombée de l'autre côté de la porte.","Maintenant, personne ne peut vous reconnaître.","Qu'est-il arrivé?","Je suis à la recherche d'un garçon de service","Permettez-moi de voir si je peux trouver quelqu'un."
        ,"Cette zone est sous surveillance vidéo.", "S'il vous plaît vous asseoir sur le fauteuil roulant","Docteur va venir.","Bonne médecin du soir","Bonsoir","S'il vous plaît jeter un oeil à la liste onglet de contrôle.","Sûr","L'eau est chaude.","Plateau est chaud.","Bonjour","Je suis le Dr John.",
        "Oui docteur, comment puis-je vous aider?","J'ai oublié ma carte d'accès, s'il vous plaît ouvrir la porte.","Je vais l'ouvrir.","Bonjour","Je suis le Dr John à nouveau.","Oui médecin.","S'il vous plaît ouvrir la porte.","Docteur Ok.","Oui médecin.","Pouvez-vous vérifier la pression artérielle et la température des patients?",
        "Docteur Ok.","Bonjour docteur. Voulez-vous venir à l'intérieur?","Oui","S'il vous plaît pouvez-vous nettoyer l'eau déversée.","Utilisez-le plus tard.","Montrez-moi votre fichier.","Merci docteur.","Donnez-moi votre feuillet IRM.","Besoin d'un feuillet IRM."
        ,"Quand le médecin viendra?","Qui est-ce?","Maintenant, votre numérisation commence. Si vous vous sentez mal à l'aise appuyez sur le bouton rouge.","Vous pouvez vous reposer pendant un certain temps. Je vais vous emmener à la chambre d'à côté.",
        "Vous êtes prêt à entrer dans la salle d'opération .","Placez votre doigt sur les boutons rouges .","ERREUR!","Scalpel est chaud "," La porte est verrouillée ","vous êtes pris", "Replay Level", "Rappelez-vous ce modèle."
    };
    /// <summary>
    /// Spanish lines in the shared order. Index 39 is the scan notice that tells the player to
    /// press the red button, and index 40 is the following line about resting and moving to the
    /// next room; the same two indices hold those sentences in every list.
    /// </summary>
    public List<string> SpanishLanguage = new List<string> {
        "Servicio de seguridad está fuera.","No tienen acceso a esta puerta lo van a detener.","La clave ha caído en el otro lado de la puerta.","Ahora nadie puede reconocer a ti.","¿Qué pasó?","Estoy buscando un chico de barrio","Déjame ver si puedo encontrar a alguien."
        ,"Esta zona está bajo vigilancia por vídeo.", "Por favor, sentarse en la silla de ruedas","El doctor vendrá.","Buen doctor noche","Buenas noches","Por favor, eche un vistazo a la lista de verificación pestaña.","Seguro","El agua es caliente.","Bandeja está caliente.","Hola","Soy el Dr. John.",
        "Sí doctor, ¿cómo puedo ayudarle?","He olvidado mi tarjeta de acceso, por favor, abra la puerta.","Voy a abrirlo.","Hola","Soy el Dr. John de nuevo.","Sí médico.","Por favor, abra la puerta.","Médico bien.","Sí médico.","¿Se puede comprobar la presión arterial y la temperatura de los pacientes?",
        "Médico bien.","Hola doctor. ¿Quieres entrar?","Sí","Por favor, puede limpiar el agua derramada.","Usar más tarde.","Muéstrame tu archivo.","Gracias doctor.","Dame el boleto de resonancia magnética.","¿Necesita un deslizamiento de resonancia magnética."
        ,"¿Cuándo vendrá el médico?","¿Quién es este?","Ahora su exploración se iniciará. Si se siente incómodo pulse el botón rojo.","Se puede descansar durante algún tiempo. Te llevaré a la habitación de al lado.","Ya está listo para entrar en la sala de operaciones .",
        "Coloque el dedo en las perillas rojas.","¡ERROR!","Bisturí está caliente ."," La puerta está bloqueada ","te pillan","Nivel Replay","Recuerde que este patrón."
    };
    /// <summary>
    /// Japanese lines in the shared order. Many entries end with a trailing space, for example
    /// "何が起こったのか？ " at index 4, so they do not equal the same text without it.
    /// </summary>
    public List<string> JapaniseLanguage = new List<string> {
        "警備員は外にある。","あなたがキャッチされます。このドアにはアクセスしないでください。","キーはドアの反対側に倒れている","今、誰もあなたを認識することはできません。","何が起こったのか？ ","私は病棟の少年を探しています","私は誰かを見つけることができるなら、私は見てみましょう。 "
        ,"この領域は、ビデオ監視下にある。 ", "車輪の椅子に座ってください","医者が来る。","こんばんは医者 ","こんばんは","タブのチェックリストを見てください。 ","必ず","水が高温になっています。 ","トレイは暑いです。 ","こんにちは","私はドクター・ジョンです。 ",
        "はい医者、どのように私はあなたを助けることができますか？ ","私は私のアクセスカードを忘れてしまった、ドアを開いてください。 ","私はそれを開きます。","こんにちは","私は再びドクター・ジョンです。","はい医者。 ","ドアを開いてください。 ","わかりました医者。 ",
        "はい医者。 ","あなたは、患者の血液の圧力と温度をチェックすることはできますか？ ","わかりました医者。 ","こんにちは医者。あなたが内側に来ますか？ ","はい","あなたがこぼれた水をきれいにすることができますしてください。 ","後でそれを使用してください。 ","私にあなたのファイルを表示します。 ",
        "あなたの医師に感謝します。","私にあなたのMRIスリップを与えます。 ","MRIスリップを必要としています。 ","ときに医者が来るのだろうか？ ","これは誰ですか？ ","今、あなたのスキャンが開始されます。あ​​なたが不安に押します赤いボタンを感じた場合。","あなたは、いくつかの時間のために休むことができる。私は隣の部屋に行くことができます。",
        "あなたは手術室に入る準備ができています。","赤いノブに指を置きます。","エラー！","メスは暑いです.","のドアがロックされています","あなたがキャッチされています" ,"リプレイレベル","このパターンを覚えておいてください。"
    };

    /// <summary>
    /// Russian lines in the shared order. A few entries stay in English or partly English, such as
    /// "Replay Level" at index 47 and "Tray горячий." at 15, so those indices show English words in
    /// this language.
    /// </summary>
    public List<string> RussionLanguage = new List<string> {
        "Охранник снаружи.","Не открывайте эту дверь вы будете пойманной.","Ключ упал с другой стороны двери.","Теперь никто не может признать вас.","Что случилось?","Я ищу в палате мальчика","Позвольте мне увидеть, если я могу найти кого-то."
        ,"Эта область находится под видеонаблюдением.", "Пожалуйста, сидеть на инвалидном кресле","Доктор придет.","Добрый вечер доктор","Добрый вечер","Пожалуйста, посмотрите на список Вкладка проверки.","Уверен","Вода горячая.","Tray горячий.","Привет","Я доктор Джон.",
        "Да доктор, как я могу вам помочь?","Я забыл карту доступа, пожалуйста, откройте дверь.","Я буду открыть его.","Привет","Я снова доктор Джон.","Да доктор.","Пожалуйста, откройте дверь.","Хорошо доктор.","Да доктор.","Можете ли вы проверить артериальное давление и температуру пациентов?",
        "Хорошо доктор.","Здравствуйте доктор. Вы хотите зайти внутрь делать?","Да","Пожалуйста, вы можете очистить воду разлитую.","С его помощью можно позже.","Покажите мне ваш файл.","Спасибо врачу.","Дайте мне МРТ скольжения.","Нужна МРТ скольжения."
        ,"Когда придет врач?","Кто это?","Теперь ваш начнется сканирование. Если Вы чувствуете себя неловко нажмите на красную кнопку.","Вы можете отдохнуть в течение некоторого времени. Я возьму тебя в соседнюю комнату.","Вы готовы войти в операционную .",
        "Поместите палец на красные ручки .","ОШИБКА!","Скальпель жарко ."," Дверь закрыта ","Вы пойманы","Replay Level","Запомните этот шаблон."
    };
    /// <summary>
    /// English lines: the list whose Count Start logs, 49 with the current entries. Index 45 is "
    /// Door is locked " with a space on each side, and index 46 is the caught message, matching the
    /// positions used by every other list.
    /// </summary>
    public List<string> EnglishLanguage = new List<string> {
        "Security guard is outside.","Don’t access this door you will be caught.","The key is fallen on the other side of the door.","Now no one can recognize you.","What happened?","I’m looking for a ward boy","Let me see if I can find someone."
        ,"This area is under video surveillance.", "Please sit on the wheel chair","Doctor will come.","Good evening doctor","Good evening","Please have a look at the tab check list.","sure","Water is hot.","Tray is hot.","Hello","I am Dr. John.",
        "Yes doctor, how can I help you?","I forgot my access card, please open the door.","I will open it.","Hello","I am Dr. John again.","Yes doctor.","Please open the door.","Okay doctor.","Yes doctor.","Can you check the blood pressure and temperature of the patients?",
        "Okay doctor.","Hello doctor. Do you want come inside?","Yes","Please can you clean the water spilled.","Use it later.","Show me your file.","Thank you doctor.","Give me your MRI slip.","Need a MRI slip."
        ,"When will the doctor come?","Who is this?","Now your scanning will start. If you feel uneasy press the red button.","You can rest for some time. I will take you to the next room.",
        "You are ready to enter the operation theater.","Place your finger on the red knobs.","ERROR!","Scalpel is hot."," Door is locked ","you are caught","Replay Level","Remember this pattern."
    };

    // Start is called before the first frame update
    void Start()
    {
        // Sets the shared reference again after Awake. For the instance Awake kept, this is the
        // same object, so the value does not change.
        LangScript = this;
        // Logs the English line count after a run of equals signs, printing 49 with the lists as
        // written; print is MonoBehaviour's shortcut for Debug.Log.
        print("==================="+ EnglishLanguage.Count);
    }

    /// <summary>
    /// Awake of every object active at scene load runs before any Start in that scene. Choosing the
    /// singleton here means a script whose Start reads LangScript already sees the kept instance.
    /// </summary>
    void Awake()
    {
        // No instance is registered yet, so this one becomes the singleton. When a later scene
        // brings its own copy, LangScript still points at the kept one, and the new copy takes the
        // else branch.
        if (LangScript == null)
        {
            // Keeps this component's GameObject alive when scenes change. Unity applies this only
            // to root GameObjects, so the component must sit on an object with no parent for it to
            // persist.
            DontDestroyOnLoad(this);
            LangScript = this;
        }
        else
        {
            // A duplicate removes its whole GameObject, not just this component, so other
            // components on that object go too. Destroy takes effect at the end of the current
            // frame rather than at once.
            Destroy(gameObject);
        }
    }
    
}
