-- The game's tables: the dragons, the 20 duel moves and the moves that each dragon has.
DROP TABLE IF EXISTS dragon_duel_moves, duel_moves, dragons;

CREATE TABLE dragons (
  id INT AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(40) NOT NULL,
  level INT NOT NULL DEFAULT 1,
  energy INT NOT NULL DEFAULT 100,
  stamina INT NOT NULL DEFAULT 50,
  health INT NOT NULL DEFAULT 100,
  power_exp INT NOT NULL DEFAULT 0,
  run_exp INT NOT NULL DEFAULT 0,
  run_level INT NOT NULL DEFAULT 1,
  fly_level INT NOT NULL DEFAULT 1,
  swim_level INT NOT NULL DEFAULT 1,
  dragon_type INT NOT NULL DEFAULT 0,
  -- Colours are "color_index" strings.
  first_mat_color VARCHAR(8) NOT NULL DEFAULT '0_0',
  second_mat_color VARCHAR(8) NOT NULL DEFAULT '0_0',
  third_mat_color VARCHAR(8) NOT NULL DEFAULT '0_0',
  fourth_mat_color VARCHAR(8) NOT NULL DEFAULT '0_0',
  eye_material_index INT NOT NULL DEFAULT 0,
  total_exp INT NOT NULL DEFAULT 0,
  stage INT NOT NULL DEFAULT 1,
  -- '30:00:00' means no record saved.
  run_record VARCHAR(8) NOT NULL DEFAULT '30:00:00',
  swim_record VARCHAR(8) NOT NULL DEFAULT '30:00:00',
  fly_record VARCHAR(8) NOT NULL DEFAULT '30:00:00'
);

-- Element names the icon UI/Sprites/Elements/<element>ElementIcon.
CREATE TABLE duel_moves (
  id INT PRIMARY KEY,
  name VARCHAR(40) NOT NULL,
  base_damage INT NOT NULL,
  level INT NOT NULL,
  accuracy INT NOT NULL,
  element VARCHAR(20) NOT NULL
);

INSERT INTO duel_moves VALUES
  (0, 'Scratch', 8, 1, 100, 'Earth'),
  (1, 'Bite', 12, 1, 95, 'Earth'),
  (2, 'Ember', 15, 1, 90, 'Fire'),
  (3, 'Tail Whip', 10, 2, 95, 'Air'),
  (4, 'Splash', 12, 2, 90, 'Water'),
  (5, 'Gust', 14, 3, 90, 'Air'),
  (6, 'Fire Breath', 20, 5, 85, 'Fire'),
  (7, 'Rock Throw', 18, 5, 80, 'Earth'),
  (8, 'Water Jet', 18, 6, 85, 'Water'),
  (9, 'Smoke Screen', 0, 6, 100, 'Field'),
  (10, 'Wing Slash', 22, 8, 85, 'Air'),
  (11, 'Flame Wall', 0, 8, 100, 'Field'),
  (12, 'Tidal Wave', 26, 10, 75, 'Water'),
  (13, 'Earthquake', 28, 12, 70, 'Earth'),
  (14, 'Fire Blast', 30, 12, 70, 'Fire'),
  (15, 'Tornado', 28, 14, 70, 'Air'),
  (16, 'Rain Dance', 0, 15, 100, 'Field'),
  (17, 'Inferno', 35, 18, 65, 'Fire'),
  (18, 'Meteor', 40, 22, 60, 'Earth'),
  (19, 'Dragon Rage', 45, 25, 55, 'Fire');

CREATE TABLE dragon_duel_moves (
  dragon_id INT NOT NULL REFERENCES dragons (id) ON DELETE CASCADE,
  move_id INT NOT NULL REFERENCES duel_moves (id),
  PRIMARY KEY (dragon_id, move_id)
);
