/*
 * Shows a hint for the current level and puzzle step in one of eight languages. Eight language
 * tables plus one starting table are kept, each with fourteen levels by ten steps, and hintText
 * points at whichever table ChangeLanguageHint chose last. Start caches the HelpText label and
 * hides it. A click on this object hides the object, shows the label and fills it with the cell
 * picked by GameController's current level and hint index. updateHint makes both visible again and
 * blanks the label, so the next click shows the hint that is current at that moment.
 */
using UnityEngine;
using EscapeGame;

/// <summary>
/// OnMouseDown is only called by Unity when this object has a collider, so the hint button needs
/// one.
/// </summary>
public class HelpScript : MonoBehaviour 
{
	/// <summary>
	/// The label object that is shown and hidden. It is set only in Start, so every other method
	/// assumes Start has already run on this component.
	/// </summary>
	private GameObject helpTextObj;
	/// <summary>
	/// Text component of helpTextObj. OnMouseDown overwrites it with a hint on every click and
	/// updateHint clears it.
	/// </summary>
	private UnityEngine.UI.Text helpText;
	
	/// <summary>
	/// The position of each name is the languageNo that ChangeLanguageHint takes: 0 English, 1
	/// Japanise, 2 Russian, 3 Portugese, 4 French, 5 German, 6 Italian, 7 Spanish. Each spelling
	/// must match the literal compared in ChangeLanguageHint exactly, or that language can never be
	/// selected.
	/// </summary>
	private string[] LanguageString = 
	{
		"English",
		"Japanise",
		"Russian",
		"Portugese",
		"French",
		"German",
		"Italian",
		"Spanish"
	};
	
	/// <summary>
	/// Active table, read by OnMouseDown. Rows are levels (row = level minus 1) and columns are
	/// hint steps 0 to 9, so valid input is level 1..14 and step 0..9, and anything outside throws
	/// IndexOutOfRangeException. Unused steps hold empty strings, so reaching one shows a blank
	/// label instead of throwing. Example: level 2, step 3 gives row 1, column 3, which is "Break
	/// the Glass". ChangeLanguageHint replaces this reference, so after the first switch the
	/// starting text is no longer used.
	/// </summary>
	private string[,] hintText =
	{
		{"Find battery","Set up Remote","Switch on Tv", "Get the Key", "Open the door", "", "", "", "", ""},
		{"Observe the ball movement","Find the Cutter","Open the Box", "Break the Glass", "Place the Mat", "Get the Key", "Open the Door", "", "", ""},
		{"Fill the Cup","Open the Book","Find Solution", "Get Code using solution", "Find Access card", "Open the Door", "", "", "", ""},
		{"Something behind the computer","Open drawer","Remove Screws", "Fix the Circuit", "cctv", "fix the knob", "open the door", "", "", ""},
		{"paper pin","open the door","find key", "open locker", "open another locker", "its dark", "Open the Door", "", "", ""},
		{"Tick","Get Ecg report", "place on the machine", "unlock the cupboard", "Use microscope", "open the door", "", "", "", ""},
		{"Scissor","Get knife", "cool knife","access card","open steriliser machine","Gloves","Forceps", "open cupboard", "Dial Number", ""},
		{"Sticky paper","unlock computer", "open drawer","open cupboard","Book Colors","open the door", "", "", "", ""},
		{"Something useful in the waste","Soap dispenser", "Door","Oxygen cylinder readings","Cut the Box","open ventilator","open Medical kit", "Check your temperature","Open the Door", ""}, 
		{"Distract the Cleaner","There is something in the book","Something hidden behind the door", "Please be seated", "Time for MRI scan", "", "", "", "", ""}, 
		{"Remember the pattern","Check your Bp","open the drawer", "read xray", "find symbol", "Open Cupboard", "unlock locker","Open Door", "", ""}, 
		{"Move him","open door","update the stocks", "Count", "Get the syringe ready", "Find the capsule", "place the capsule", "fill tablets","Grind medicine","open the door"},
		{"Move him","open door","update the stocks", "Count", "Get the syringe ready", "Find the capsule", "place the capsule", "fill tablets","Grind medicine","open the door"},
		{"Move him","open door","update the stocks", "Count", "Get the syringe ready", "Find the capsule", "place the capsule", "fill tablets","Grind medicine","open the door"} 
	};
	
	/// <summary>
	/// English table, selected for languageNo 0. It differs from the starting table only in the
	/// casing of some cells. All language tables are 14 by 10, so a level and step pair that is
	/// valid in one table is valid in every table.
	/// </summary>
	private string[,] EnglishHintText =
	{
		{"Find battery","Set up Remote","Switch on Tv", "Get the Key", "Open the door", "", "", "", "", ""},
		{"Observe the ball movement","Find the Cutter","Open the Box", "Break the Glass", "Place the Mat", "Get the Key", "Open the Door", "", "", ""},
		{"Fill the Cup","Open the Book","Find Solution", "Get Code using solution", "Find Access card", "Open the Door", "", "", "", ""},
		{"Something behind the computer","Open drawer","Remove Screws", "Fix the Circuit", "CCtv", "Fix the knob", "Open the door", "", "", ""},
		{"Paper pin","Open the door","Find key", "Open locker", "Open another locker", "Its dark", "Open the Door", "", "", ""},
		{"Tick","Get ECG report", "Place on the machine", "Unlock the cupboard", "Use microscope", "Open the door", "", "", "", ""},
		{"Scissor","Get knife", "Cool knife","Access card","Open steriliser machine","Gloves","Forceps", "Open cupboard", "Dial Number", ""},
		{"Sticky paper","Unlock computer", "Open drawer","Open cupboard","Book Colors","Open the door", "", "", "", ""},
		{"Something useful in the waste","Soap dispenser", "Door","Oxygen cylinder readings","Cut the Box","Open ventilator","Open Medical kit", "Check your temperature","Open the Door", ""}, 
		{"Distract the Cleaner","There is something in the book","Something hidden behind the door", "Please be seated", "Time for MRI scan", "", "", "", "", ""}, 
		{"Remember the pattern","Check your BP","Open the drawer", "Read xray", "Find symbol", "Open Cupboard","Unlock locker","Open Door", "", ""}, 
		{"Move him","open door","update the stocks", "Count", "Get the syringe ready", "Find the capsule", "Place the capsule", "Fill tablets","Grind medicine","Open the door"},
		{"Move him","open door","update the stocks", "Count", "Get the syringe ready", "Find the capsule", "place the capsule", "fill tablets","Grind medicine","open the door"},
		{"Move him","open door","update the stocks", "Count", "Get the syringe ready", "Find the capsule", "place the capsule", "fill tablets","Grind medicine","open the door"} 
	};
	
	/// <summary>
	/// Fourteen rows, like the English table: levels 13 and 14 repeat level 12's hints. The same
	/// holds for the German, Italian, Portuguese, Russian and Spanish tables.
	/// </summary>
	string[,] FrenchHintText =
	{
		{"Trouver la batterie","Mettre en place à distance","Allumer Tv", "Obtenir la clé", "Ouvrir la porte", "", "", "", "", ""},
		{"Observez le mouvement de la balle","Trouver la Coupe","Ouvrez la boîte", "Break the Glass", "Placez le Mat", "Get the Key", "Ouvrir la porte", "", "", ""},
		{"Fill the Cup","Ouvrir le livre","Trouver Solution", "Obtenir le code en utilisant la solution", "Trouver la carte d'accès", "Ouvrir la porte", "", "", "", ""},
		{"Quelque chose derrière l'ordinateur","Ouvrir le tiroir","Retirer les vis", "Fixer le circuit", "cctv", "fixer le bouton", "ouvrir la porte", "", "", ""},
		{"Pin de papier","ouvrir la porte","trouver la clé", "casier ouvert", "ouvrir un autre casier", "son sombre", "Ouvrir la porte", "", "", ""},
		{"Tick","Get rapport Ecg", "place sur la machine", "déverrouiller l'armoire", "Utiliser microscope", "ouvrir la porte", "", "", "", ""},
		{"Scissor","Get couteau", "couteau cool","carte d'accès","machine de stérilisateur ouverte","Gants","Forceps", "armoire ouverte", "Dial Number", ""},
		{"Papier collant","déverrouiller l'ordinateur", "tiroir ouvert","armoire ouverte","Colors Livre","ouvrir la porte", "", "", "", ""},
		{"Quelque chose d'utile dans les déchets","savon", "porte","lectures de cylindres d'oxygène","Couper la boîte","ventilateur ouvert","ouvrir kit médical", "Vérifiez votre température","Ouvrez la Door ", " "}, 
		{"Distraire Cleaner","Il y a quelque chose dans le livre","Quelque chose se cache derrière la porte", "S'il vous plaît être assis", "Time for IRM", "", "", "", "", " "}, 
		{"Rappelez-vous le motif","Vérifiez votre Bp","ouvrir le tiroir", "lire xray", "trouver symbole", "Ouvrir Placard","déverrouiller casier","Open Door", "", ""}, 
		{"Déplacer lui","porte ouverte","mettre à jour des stocks", "Count", "Obtenez la seringue prête", "Trouver la capsule", "lieu de la capsule", "remplir des comprimés","médecine Grind","ouvre la porte"},
		{"Déplacer lui","porte ouverte","mettre à jour des stocks", "Count", "Obtenez la seringue prête", "Trouver la capsule", "lieu de la capsule", "remplir des comprimés","médecine Grind","ouvre la porte"},
		{"Déplacer lui","porte ouverte","mettre à jour des stocks", "Count", "Obtenez la seringue prête", "Trouver la capsule", "lieu de la capsule", "remplir des comprimés","médecine Grind","ouvre la porte"}
	};
	
	/// <summary>
	/// German table, selected for languageNo 5. Its cells must stay in the same row and column as
	/// the English ones, because the same level and step indices read every table.
	/// </summary>
	string[,] GermanHintText =
	{
		{"Find Batterie","Einrichten der Fernbedienung","TV einschalten", "den Schlüssel", "Öffnen Sie die Tür", "", "", "", "", ""},
		{"Beachten Sie die Kugelbewegung","Finden Sie den Cutter","Öffnen Sie die Box", "Break the Glass", "Setzen Sie die Matte", "den Schlüssel", "Öffnen Sie die Tür", "", "", ""},
		{"Fill the Cup","Öffnen Sie das Buch","Find Solution", "Get Lösungscode mit", "Access-Karte finden", "Öffnen Sie die Tür", "", "", "", ""},
		{"Etwas hinter dem Computer","Open Schublade","Schrauben", "Fix den Circuit", "CCTV", "fixieren Sie den Knopf", "die Tür öffnen", "", "", ""},
		{"Papierstift","die Tür öffnen","finden Schlüssel", "Open Locker", "ein anderes Schließfach öffnen", "seine dunkle", "Öffnen Sie die Tür", "", "", ""},
		{"Tick","Get Ecg Bericht", "Platz an der Maschine", "Entsperren der Schrank", "Use Mikroskop", "die Tür öffnen", "", "", "", ""},
		{"Scissor","Get Messer", "cool Messer","Access Card","offen Sterilisator Maschine","Handschuhe","Zange", "offenen Schrank", "Dial Number", ""},
		{"Sticky Papier","Computer entsperren", "offene Schublade","offenen Schrank","Buch der Farben","die Tür öffnen", "", "", "", ""},
		{"Etwas Nützliches im Abfall","Seifenspender", "Tür","Sauerstoffflasche Lesungen","Cut the Box","offen Ventilator","Medical Kit öffnen", "Prüfen Sie die Temperatur","Öffnen Sie die Tür ", " "}, 
		{"Lenkt die Cleaner","Es ist etwas in dem Buch","Etwas hinter der Tür versteckt", "Bitte Platz nehmen", "Zeit für MRT-Untersuchung", "", "", "", "", " "}, 
		{"Denken Sie daran, das Muster","Überprüfen Sie Ihre Bp","öffnen Sie die Schublade", "read xray", "Symbol finden", "Open Schrank", "entsperren Spind","Open Door", "", ""}, 
		{"Move ihn","offene Tür","die Bestände zu aktualisieren", "Count", "Holen Sie die Spritze bereit", "Finden Sie die Kapsel", "Ort, um die Kapsel", "füllen Tabletten","Grind Medizin","öffne die Tür"},
		{"Move ihn","offene Tür","die Bestände zu aktualisieren", "Count", "Holen Sie die Spritze bereit", "Finden Sie die Kapsel", "Ort, um die Kapsel", "füllen Tabletten","Grind Medizin","öffne die Tür"},
		{"Move ihn","offene Tür","die Bestände zu aktualisieren", "Count", "Holen Sie die Spritze bereit", "Finden Sie die Kapsel", "Ort, um die Kapsel", "füllen Tabletten","Grind Medizin","öffne die Tür"}
	};
	
	/// <summary>
	/// Italian table, selected for languageNo 6. It keeps the same 14 by 10 shape, so switching
	/// language never changes which indices are valid.
	/// </summary>
	string[,] ItalianHintText =
	{
		{"Trova batteria","Set up a distanza","Accensione TV", "prendere la chiave", "Apri la porta", "", "", "", "", ""},
		{"Osservare il movimento della palla","Trova il Cutter","aprire la scatola", "rompere il vetro", "Inserire il Mat", "prendere la chiave", "Apri la porta", "", "", ""},
		{"Fill the Cup","Apri il Libro","trovare una soluzione", "Get codice utilizzando soluzioni", "Trova carta di accesso", "Apri la porta", "", "", "", ""},
		{"Qualcosa dietro il computer","Apri cassetto","rimuovere le viti", "Fix il Circuito", "CCTV", "fissare la manopola", "aprire la porta", "", "", ""},
		{"Pin della carta","aprire la porta","trovare la chiave", "armadietto aperto", "aprire un altro armadietto", "il suo buio", "Apri la porta", "", "", ""},
		{"Tick","Get report ECG", "posto sulla macchina", "sbloccare l'armadio", "Usa microscopio", "aprire la porta", "", "", "", ""},
		{"Scissor","Get coltello", "coltello cool","carta di accesso","macchina sterilizzatore aperto","guanti","Pinze", "armadio aperto", "comporre il numero", ""},
		{"Carta Sticky","sblocco del computer", "cassetto aperto","armadio aperto","libro Colori","aprire la porta", "", "", "", ""},
		{"Qualcosa di utile nei rifiuti","Dispenser di sapone", "porta","letture Bombola di ossigeno","Cut the Box","ventilatore aperto","aperto Kit medico", "Controlla la temperatura","Apri la Porta", ""}, 
		{"Distrarre il Cleaner","C'è qualcosa nel libro","Qualcosa di nascosto dietro la porta", "Si prega di essere seduti", "Tempo per risonanza magnetica","", "", "", "", " "}, 
		{"Ricordate il modello","Controlla il tuo Bp","aprire il cassetto", "leggere raggi X", "trovare il simbolo", "Open Armadio","sbloccare l'armadio","Open Door", "", ""}, 
		{"Lo Move","porta aperta","aggiornare le scorte", "Count", "Get the siringa pronta", "Trova la capsula", "luogo della capsula", "riempire compresse","medicina Grind","apri la porta"},
		{"Lo Move","porta aperta","aggiornare le scorte", "Count", "Get the siringa pronta", "Trova la capsula", "luogo della capsula", "riempire compresse","medicina Grind","apri la porta"},
		{"Lo Move","porta aperta","aggiornare le scorte", "Count", "Get the siringa pronta", "Trova la capsula", "luogo della capsula", "riempire compresse","medicina Grind","apri la porta"}
	};
	
	/// <summary>
	/// Japanese table, selected for languageNo 1 ("Japanise"). Some unused cells hold a single
	/// space instead of an empty string, and both show as a blank label.
	/// </summary>
	string[,] JapaniesHintText =
	{
		{"バッテリーを見つけ","リモートセットアップ","テレビのスイッチを入れる", "キーの取得", "ドアを開く", "", "", "", "", ""},
		{"ボールの動きを観察","カッターを探す","ボックスを開く", "ガラスを割っ", "ランチョンマット", "キーの取得", "「ドアを開く", " ", "",""},
		{"カップを埋めます","ブックを開く","ソリューションを探す","ソリューションを使用してコードを取得", "アクセスカードを探す", "ドアを開く", "", "", "", ""},
		{"コンピュータの背後にあるもの","オープン引き出し","ネジを外します","回線の修正", "CCTV", "ノブを固定する", "ドアを開けます", "", "", ""},
		{"紙ピン","ドアを開ける","キーを見つける","オープンロッカー", "別のロッカーを開く", "その暗い", "ドアを開きます", "", "", ""},
		{"ティック","ECGレポートの取得","マシン上の場所 ", "食器棚のロックを解除 ", "使用顕微鏡", "ドアを開きます ", " ", " ", " ", " "},
		{"シザース","ナイフを取得","クールなナイフ", "アクセスカード ","オープン滅菌器マシン","手袋","鉗子", "オープン食器棚", " 番号をダイヤル", " "},
		{"付箋紙","コンピュータのロックを解除","オープン引き出し", "オープン食器棚","ブックの色","ドアを開きます", "", " ", " ", ""},
		{"廃棄物に有用なもの","ソープディスペンサー","ドア", "酸素ボンベの読み","ボックスを切り取り","オープン人工呼吸器","医療キットを開く", "あなたの温度を確認してください","開きますドア", " "}, 
		{"クリーナーをそらします","何かが本にあり","何かドアの後ろに隠れて", "着席してください", "MRIスキャンのための時間", "", "", "", "", " "}, 
		{"パターンを覚えておいてください","あなたのBpをチェック","引き出しを開きます", "XRAYを読みます", "シンボルを見つけます", "オープン食器棚","ロッカーのロックを解除","オープンドア", "", ""}, 
		{"彼を移動します","開いたドア","株式を更新", "カウント", "シリンジが準備をしなさい", "カプセルを探します", "カプセルを配置", "タブレットを埋めます","グラインド医学","ドアを開ける"},
		{"彼を移動します","開いたドア","株式を更新", "カウント", "シリンジが準備をしなさい", "カプセルを探します", "カプセルを配置", "タブレットを埋めます","グラインド医学","ドアを開ける"},
		{"彼を移動します","開いたドア","株式を更新", "カウント", "シリンジが準備をしなさい", "カプセルを探します", "カプセルを配置", "タブレットを埋めます","グラインド医学","ドアを開ける"} 
	};
	
       /// <summary>
       /// Portuguese table, selected for languageNo 3 ("Portugese").
       /// </summary>
       string[,] PortugeseHintText =
       {
		{"Procurar bateria","Configurar remoto","Ligar TV", "Get the Key", "Abra a porta", "", "", "", "", ""},
		{"Observar o movimento da bola","Encontrar o cortador","abrir a caixa", "quebrar o vidro", "Coloque o Mat", "Get the Key", "Abra a porta", "", "", ""},
		{"Fill the Cup","Abra o Livro","encontrar uma solução", "obter o código usando a solução", "Encontre cartão de acesso", "Abra a porta", "", "", "", ""},
		{"Algo atrás do computador","Open gaveta","Remover Parafusos", "Corrigir o circuito", "CCTV", "corrigir o botão", "abrir a porta", "", "", ""},
		{"Papel pino","abrir a porta","encontrar a chave", "armário aberto", "abrir um outro armário", "o negro", "Abra a porta", "", "", ""},
		{"Tick","Get relatório de ECG", "lugar na máquina", "destravar o armário", "Use microscópio", "abrir a porta", "", "", "", ""},
		{"Tesoura","Get faca", "faca cool","cartão de acesso","máquina esterilizador aberto","luvas","fórceps", "armário aberto", "Disque o número", ""},
		{"Papel colante","desbloquear computador", "gaveta aberta","armário aberto","Book Colors","abrir a porta", "", "", "", ""},
		{"Algo útil para os resíduos","dispensador de sabão", "porta","leituras Cilindro de oxigênio","Cut the Box","ventilador aberto","abrir Jogo médico", "Verifique a sua temperatura","Abra a Door ", " "}, 
		{"Distrair o Cleaner","Há algo no livro","algo escondido atrás da porta", "Por favor, estar sentado", "Hora de ressonância magnética", "", "", "", "", " "}, 
		{"Lembre-se o padrão","Verifique se o seu Bp","abrir a gaveta", "ler o raio X", "encontrar o símbolo", "Open Armário","desbloquear armário","Open Door", "", ""}, 
		{"Mova-lo","porta aberta","atualizar os stocks", "Contagem", "Get a seringa pronta", "Encontrar a cápsula", "lugar da cápsula", "preencher tablets","medicina Moer","abra a porta"},
		{"Mova-lo","porta aberta","atualizar os stocks", "Contagem", "Get a seringa pronta", "Encontrar a cápsula", "lugar da cápsula", "preencher tablets","medicina Moer","abra a porta"},
		{"Mova-lo","porta aberta","atualizar os stocks", "Contagem", "Get a seringa pronta", "Encontrar a cápsula", "lugar da cápsula", "preencher tablets","medicina Moer","abra a porta"}
       };
	   
       /// <summary>
       /// Russian table, selected for languageNo 2.
       /// </summary>
       string[,] RussianHintText =
       {
		{"Найти батарею","Настройка Remote","Включите телевизор", "Получить ключ", "Откройте дверь", "", "", "", "", ""},
		{"Обратите внимание на движение шара","Найти Резак","Открыть окно", "разбить стекло", "Поместите коврик", "Получить ключ", "открыть дверь", "", "", ""},
		{"Заполнить Кубок","Открыть книгу","Найти решение", "Получить код с помощью решения", "Найти карту доступа", "Откройте дверь", "", "", "", ""},
		{"Что-то за компьютером","Открыть ящик","Удалить винты", "Закрепить Circuit", "CCTV", "зафиксировать ручку", "открыть дверь", "", "", ""},
		{"Бумажный штифт","открыть дверь","найти ключ", "открытый шкафчик", "открыть еще один шкафчик", "его темный", "Откройте дверь", "", "", ""},
		{"Тик","Получить отчет электрокардиограф", "место на машине", "отпереть шкаф", "С помощью микроскопа", "открыть дверь", "", "", "", ""},
		{"Scissor","Получить нож", "клево нож","карту доступа","открытую машину стерилизатор","перчатки","пинцет", "открытый шкаф", "набрать номер", ""},
		{"Липкая бумага","разблокировать компьютер", "открытый ящик","открытый шкаф","Книга цветов","открыть дверь", "", "", "", ""},
		{"Что-то полезное в отходах","Дозатор жидкого мыла", "Дверь","показания кислородного баллона","вырезать Box","открытой искусственной вентиляции легких","Открытый медицинский комплект", "Проверить температуру","Открыть Дверь ", " "}, 
		{"Отвлеките Чистильщик","Существует что-то в книге","Что-то скрывается за дверью", "Садитесь, пожалуйста", "Время для МРТ", "", "", "", "", " "}, 
		{"Помните рисунок","Проверка Вр","открыть ящик", "читать Xray", "найти символ", "Открыть Тумба","разблокировать шкафчик","Открытая дверь", "", ""}, 
		{"Переместить его","открытых дверей","обновить запасы", "Граф", "Получить шприц готов", "Найти капсулу", "место капсулу", "заполнить таблетки","Grind лекарство","Открой дверь"},
		{"Переместить его","открытых дверей","обновить запасы", "Граф", "Получить шприц готов", "Найти капсулу", "место капсулу", "заполнить таблетки","Grind лекарство","Открой дверь"},
		{"Переместить его","открытых дверей","обновить запасы", "Граф", "Получить шприц готов", "Найти капсулу", "место капсулу", "заполнить таблетки","Grind лекарство","Открой дверь"}
       };
	   
       /// <summary>
       /// Spanish table, selected for languageNo 7.
       /// </summary>
       string[,] SpanishHintText =
       {
		{"Encontrar la batería","Configurar remoto","Conectar TV", "Obtener la clave", "Abre la puerta", "", "", "", "", ""},
		{"Observar el movimiento de la pelota","el cortador","Abrir la caja", "romper el cristal", "Coloca la base", "Obtener la clave", "Abre la puerta", "", "", ""},
		{"A llenar la taza","Abrir el libro","buscar solución", "Obtener el código utilizando la solución", "Encontrar la tarjeta de acceso", "Abre la puerta", "", "", "", ""},
		{"Algo detrás de la computadora","cajón abierto","quitar los tornillos", "Fijar el circuito", "circuito cerrado de televisión", "arreglar el mando", "abrir la puerta", "", "", ""},
		{"Papel pasador","abrir la puerta","encontrar la clave", "el armario abierto", "abrir otro local de", "es oscuro", "Abre la puerta", "", "", ""},
		{"Tick","Obtener informe de ECG", "lugar en el equipo", "abrir el armario", "El uso del microscopio", "abrir la puerta", "", "", "", ""},
		{"Tijera","Obtener un cuchillo", "cuchillo fresco","tarjeta de acceso","máquina esterilizador abierta","Guantes","Pinzas", "armario abierto", "Marcar número", ""},
		{"Papel pegajoso","desbloquear la computadora", "cajón abierto","armario abierto","Colores Libro","abrir la puerta", "", "", "", ""},
		{"Algo útil en los residuos","dispensador de jabón", "puerta","lecturas Cilindro de oxígeno","Cut the Box","ventilador abierta","abrir Kit médico", "Tómese la temperatura","Abre la puerta ", " "}, 
		{"Distraer al limpiador","Hay algo en el libro","Algo escondido detrás de la puerta", "Por favor, estar sentado", "La hora de resonancia magnética", "", "", "", "", " "}, 
		{"Recuerde que el patrón","revise su presión","abrir el cajón", "leer radiografía", "encontrar el símbolo", "Abrir Armario","abrir el armario","Open Door", "", ""}, 
		{"Le Mover","puerta abierta","actualizar las existencias", "Count", "Obtener la jeringa preparada", "Encuentra la cápsula", "lugar de la cápsula", "llenar las tabletas","medicina Grind","abre la puerta"},
		{"Le Mover","puerta abierta","actualizar las existencias", "Count", "Obtener la jeringa preparada", "Encuentra la cápsula", "lugar de la cápsula", "llenar las tabletas","medicina Grind","abre la puerta"},
		{"Le Mover","puerta abierta","actualizar las existencias", "Count", "Obtener la jeringa preparada", "Encuentra la cápsula", "lugar de la cápsula", "llenar las tabletas","medicina Grind","abre la puerta"}
       };
       
	/// <summary>
	/// Switches the active table. languageNo first indexes LanguageString, so a value outside 0..7
	/// throws IndexOutOfRangeException before any table changes. The ifs are separate, but each of
	/// the eight names matches exactly one literal, so exactly one assignment runs for a valid
	/// index. hintText then refers to the chosen array itself, since arrays are reference types.
	/// Text already on screen is not refreshed; the new language appears on the next OnMouseDown.
	/// Example: ChangeLanguageHint(4) reads "French" and points hintText at FrenchHintText.
	/// </summary>
	public void ChangeLanguageHint(int languageNo)
	{
		string thisLanguage = LanguageString[languageNo];
		if(thisLanguage == "English")
		{
			hintText=EnglishHintText;
		}
		if(thisLanguage == "Russian")
		{
			hintText=RussianHintText;
		}
		if(thisLanguage == "Spanish")
		{
			hintText=SpanishHintText;
		}
		if(thisLanguage == "French")
		{
			hintText=FrenchHintText;
		}
		if(thisLanguage == "Portugese")
		{
			hintText=PortugeseHintText;
		}
		if(thisLanguage == "Japanise")
		{
			hintText=JapaniesHintText;
		}
		if(thisLanguage == "German")
		{
			hintText=GermanHintText;
		}
		if(thisLanguage == "Italian")
		{
			hintText=ItalianHintText;
		}
	}
	
	/// <summary>
	/// Runs once before this component's first frame. It caches the label and its Text, then hides
	/// the label so it appears only after a click.
	/// </summary>
	void Start () {
		// The lookup is made with Search on the parent's transform, not on this object's, so where
		// HelpText is found depends on that parent.
		helpTextObj=gameObject.transform.parent.transform.Search("HelpText").gameObject;
		// Writes the found object to the console.
		Debug.Log(helpTextObj);	
		// The label must carry a UI Text component. Otherwise helpText is null and the text writes
		// in OnMouseDown and updateHint fail.
		helpText=helpTextObj.GetComponent<UnityEngine.UI.Text>();
		// The label is hidden only after the object and its component are cached, because both are
		// used later while the label is inactive.
		helpTextObj.SetActive(false);
	}
	
	/// <summary>
	/// Unity calls this when the player clicks this object's collider. Deactivating the object
	/// means it cannot be clicked again until updateHint activates it.
	/// </summary>
	void OnMouseDown () {
		gameObject.SetActive(false);
		helpTextObj.SetActive(true);
		// The level is 1-based here. It is reduced by one to pick the row, so level 1 reads row 0,
		// and a level of 0 throws.
		int currentLevel=GameController.controller.getCurrentLevel();
		// The step comes from getHintVr and is used as a 0-based column. Both it and hintText are
		// read at click time, so the latest language and step always apply. Example: in English,
		// level 5 with hint index 5 reads row 4, column 5, which is "Its dark".
		helpText.text=hintText[currentLevel-1,GameController.controller.getHintVr()];
	}
	
	/// <summary>
	/// Resets the help UI. Both this object and the label become active and the label is cleared,
	/// so the button can be clicked again and the next click writes the current hint.
	/// </summary>
	public void updateHint(int indx)
	{
 		// The level is read here only for the log line below.
 		int lvl=GameController.controller.getCurrentLevel();  
		helpTextObj.SetActive(true);
		gameObject.SetActive(true);
 		Debug.Log("help:"+lvl);  
		// The label stays visible but blank; only OnMouseDown writes hint text into it.
		helpText.text=string.Empty;
	}
}
